/*
 * Lists the seven days that can start a week, displayed through a localizing type converter.
 */
namespace JalreRex.Commons.Services
{
  using JalreRex.Commons.Localization;
  using System.ComponentModel;

  [TypeConverter(typeof(LocalizedEnumConverter))]
  public enum InicioDeSemana
  {
    Domingo,
    Lunes,
    Martes,
    Miercoles,
    Jueves,
    Viernes,
    Sabado,
  }
}
