/*
 * Enum tagged with KnownTypeToReportCfg, with explicit values 0 to 3 running from Diaria to
 * Mensual; Diaria is the default value.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum Periodicidad
    {
        Diaria = 0,
        Semanal = 1,
        Quincenal = 2,
        Mensual = 3
    }
}
