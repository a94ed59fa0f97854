/*
 * Shows how far a task's consumptions have gone, from SinConsumos (0) to Cancelado (3).
 */
namespace Opus.Control.Domain.Consumos
{
    public enum EstatusConsumoEnTarea
    {
        SinConsumos,
        ParcialmenteConsumido,
        Consumido,
        Cancelado
    }
}
