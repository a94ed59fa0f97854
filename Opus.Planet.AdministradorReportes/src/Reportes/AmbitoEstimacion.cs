using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Members take values 0, 1, 2 by position; inserting one shifts the later ones.
    /// </summary>
    [KnownTypeToReportCfg]
    public enum AmbitoEstimacion
    {
        Todos,
        ConAvanceEnLaEstimacion,
        ConAvanceAcumulado
    }
}
