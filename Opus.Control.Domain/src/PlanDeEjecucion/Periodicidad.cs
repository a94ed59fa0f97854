/*
 * Lists periods from Diaria (0) to Mensual (3), the same order as TipoCorte.
 */
namespace Opus.Control.Domain.PlanDeEjecucion
{
    public enum Periodicidad
    {
        Diaria,
        Semanal,
        Quincenal,
        Mensual
    }
}
