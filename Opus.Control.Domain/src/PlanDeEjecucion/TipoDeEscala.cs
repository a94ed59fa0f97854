/*
 * Lists time-scale units. The numbers run opposite to Periodicidad: 0 is Mensual here but Diaria
 * there.
 */
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    public enum TipoDeEscala
    {
        Mensual,
        Quincenal,
        Semanal,
        Diaria,
        DiasCalendario,
        Ninguna
    }
}
