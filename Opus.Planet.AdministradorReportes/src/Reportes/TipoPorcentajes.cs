using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Members are numbered 0 to 3 by position, so keep their order unchanged.
    /// </summary>
    [KnownTypeToReportCfg]
    public enum TipoPorcentajes
    {
        RelativosAlRenglon,
        RelativosAlPrograma,
        Acumulados,
        AcumuladoSobreImporteTotalDeObra
    }
}
