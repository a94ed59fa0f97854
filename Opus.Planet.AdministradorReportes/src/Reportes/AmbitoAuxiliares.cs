/*
 * Two options, Catalogo as 0 and SoloBasicos as 1, marked with KnownTypeToReportCfg.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum AmbitoAuxiliares
    {
        Catalogo,
        SoloBasicos
    }
}
