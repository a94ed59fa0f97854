/*
 * Lists the kinds of owner a warehouse state can be kept for, from Bodega (0) to
 * OrdenDeTrabajoPorRecurso (6).
 */
namespace Opus.Control.Domain.Bodega
{
    public enum TipoDeEstadoBodega
    {
        Bodega,
        Servicio,
        Contrato,
        Contratista,
        ContratistaPorContrato,
        OrdenDeTrabajo,
        OrdenDeTrabajoPorRecurso
    }
}
