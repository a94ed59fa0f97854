using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Control.AdministradorReportes.Reportes
{
    /// <summary>
    /// Distinct from the global ERRecursosComposicion; the two need explicit conversion.
    /// </summary>
    [KnownTypeToReportCfg]
    public enum ERRecursosComposicion
    {
        Ambos,
        Simples,
        Compuestos,
        Todo = Ambos
    }
}
