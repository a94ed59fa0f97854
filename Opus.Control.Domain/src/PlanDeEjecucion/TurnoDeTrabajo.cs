/*
 * Lists work shifts: Diurno (0, the default), Mixto and Nocturno.
 */
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    public enum TurnoDeTrabajo
    {
        Diurno, Mixto, Nocturno
    }
}
