/*
 * Enum in the Opus.Planet namespace tagged with KnownTypeToReportCfg: Calendario is 0 and
 * Numerados is 1.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum FormatoEncabezados
    {
        Calendario,
        Numerados
    }
}
