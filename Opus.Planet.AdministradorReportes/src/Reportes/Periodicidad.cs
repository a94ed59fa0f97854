/*
 * Four periodicity options numbered 0 to 3, from Diaria as 0 through Mensual as 3.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum Periodicidad
    {
        Diaria,
        Semanal,
        Quincenal,
        Mensual
    }
}
