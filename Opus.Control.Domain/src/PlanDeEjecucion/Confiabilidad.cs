/*
 * Lists reliability levels from Preliminar (0) to Confiable (2).
 */
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    public enum Confiabilidad
    {
        Preliminar,
        Intermedio,
        Confiable
    }
}
