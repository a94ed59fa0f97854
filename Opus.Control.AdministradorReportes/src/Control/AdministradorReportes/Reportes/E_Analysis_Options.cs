using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Control.AdministradorReportes.Reportes
{
    /// <summary>
    /// Which resources the explosion report takes by composition: the basic ones (no
    /// components), the intermediate ones (with components) or all.
    /// </summary>
    [KnownTypeToReportCfg]
    public enum E_Analysis_Options
    {
        Basico,
        Intermedio,
        Todo
    }
}
