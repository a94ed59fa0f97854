/*
 * Tracks a purchase request: Abierta (0, the default) or Solicitada (1).
 */
namespace Opus.Control.Domain.SolicitudesDeCompra
{
    public enum EstadoDeSolicitudDeCompra
    {
        Abierta = 0,
        Solicitada
    }
}
