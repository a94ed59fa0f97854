/*
 * Selects a currency. MonedaDeLaObra is fixed at 0 and is the default.
 */
namespace Opus.Control.Domain.Proyecto
{
    public enum TipoMoneda
    {
        MonedaDeLaObra = 0,
        MonedaNacional,
        MonedaExtranjera,
    }
}
