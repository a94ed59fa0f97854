/*
 * Lists the rounding modes a caller can choose, from Round (0) to Max (3).
 */
namespace Opus.Control.Domain.Comunes
{
    public enum TipoDeRedondeo
    {
        Round,
        Ceiling,
        Floor,
        Max
    }
}
