/*
 * The severity of an Information entry. It has four values, Info, Success, Warning and Error,
 * numbered 0 to 3 by declaration order.
 */
namespace JalreRex.Commons.Services.ProcessInformation
  {
  public enum InformationType
    {
    Info,
    Success,
    Warning,
    Error
    }
  }
