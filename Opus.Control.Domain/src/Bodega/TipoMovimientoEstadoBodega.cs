/*
 * Lists warehouse state movement kinds: Entrada (0), Salida (1) and Requisicion (2).
 */
namespace Opus.Control.Domain.Bodega
{
    public enum TipoMovimientoEstadoBodega
    {
        Entrada,
        Salida,
        Requisicion
    }
}
