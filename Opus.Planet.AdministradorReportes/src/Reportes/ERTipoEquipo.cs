using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Tipo de equipo a listar en el catálogo de equipo.
    /// </summary>
    [KnownTypeToReportCfg]
    public enum ERTipoEquipo
    {
        Ambos
    }
}
