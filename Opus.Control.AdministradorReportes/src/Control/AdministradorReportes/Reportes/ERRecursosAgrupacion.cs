/*
 * Enum tagged with KnownTypeToReportCfg, numbered implicitly: SinAgrupar is 0, PorTipo is 1 and
 * PorFamilia is 2.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum ERRecursosAgrupacion
    {
        SinAgrupar,
        PorTipo,
        PorFamilia
    }
}
