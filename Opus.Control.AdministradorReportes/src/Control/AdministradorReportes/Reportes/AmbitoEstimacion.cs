using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum AmbitoEstimacion
    {
        Todos = 0,
        ConAvanceEnLaEstimacion = 1,
        ConAvanceAcumulado = 2
    }
}
