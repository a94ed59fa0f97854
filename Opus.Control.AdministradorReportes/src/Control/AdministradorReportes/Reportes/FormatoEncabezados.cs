/*
 * Two-value enum tagged with KnownTypeToReportCfg, numbered implicitly: Calendario is 0 and
 * Numerados is 1.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum FormatoEncabezados
    {
        Calendario,
        Numerados
    }
}
