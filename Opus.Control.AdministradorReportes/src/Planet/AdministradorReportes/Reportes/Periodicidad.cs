/*
 * Enum in the Opus.Planet namespace with explicit values 0 to 3, from Diaria to Mensual; Diaria is
 * the default value.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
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
