/*
 * Result severity; Ninguno is 0 and the default value.
 */
namespace Opus.BusinessDomain.Services.InspeccionReglasOpus
{
    public enum ValidationResultType
    {
        Ninguno,
        Warning,
        Error,
        Info
    }
}
