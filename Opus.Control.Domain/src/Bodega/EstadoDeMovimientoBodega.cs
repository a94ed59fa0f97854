/*
 * Tracks whether a warehouse movement is Nuevo (0), Modificado (1) or Ninguno (2).
 */
namespace Opus.Control.Domain.Bodega
{
    public enum EstadoDeMovimientoBodega
    {
        Nuevo,
        Modificado,
        Ninguno
    }
}
