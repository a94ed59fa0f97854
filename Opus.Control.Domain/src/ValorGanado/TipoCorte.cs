/*
 * Lists cut-off periods from Diario (0) to Mensual (3), in the same order as Periodicidad.
 */
namespace Opus.Control.Domain.ValorGanado
{
    public enum TipoCorte
    {
        Diario,
        Semanal,
        Quincenal,
        Mensual
    }
}
