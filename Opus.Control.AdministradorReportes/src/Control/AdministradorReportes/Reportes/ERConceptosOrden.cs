/*
 * Enum tagged with KnownTypeToReportCfg, numbered implicitly: PorClave is 0, PorDescripcion is 1
 * and PorWBS is 2.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum ERConceptosOrden
    {
        PorClave,
        PorDescripcion,
        PorWBS
    }
}
