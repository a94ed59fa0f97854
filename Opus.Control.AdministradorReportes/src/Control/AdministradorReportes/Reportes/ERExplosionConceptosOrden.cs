/*
 * Two-value enum tagged with KnownTypeToReportCfg, numbered implicitly: PorConcepto is 0 and
 * PorInsumo is 1.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum ERExplosionConceptosOrden
    {
        PorConcepto,
        PorInsumo
    }
}
