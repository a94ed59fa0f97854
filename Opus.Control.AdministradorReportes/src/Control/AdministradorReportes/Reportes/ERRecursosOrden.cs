/*
 * Two-value enum tagged with KnownTypeToReportCfg, numbered implicitly: PorClave is 0 and
 * PorDescripcion is 1.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum ERRecursosOrden
    {
        PorClave,
        PorDescripcion
    }
}
