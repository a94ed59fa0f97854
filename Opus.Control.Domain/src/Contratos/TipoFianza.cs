/*
 * Lists bond kinds, with Ninguno fixed at 0 as the default.
 */
namespace Opus.Control.Domain.Contratos
{
    public enum TipoFianza
    {
        Ninguno = 0,
        Cumplimiento,
        Anticipo,
        ViciosOcultos
    }
}
