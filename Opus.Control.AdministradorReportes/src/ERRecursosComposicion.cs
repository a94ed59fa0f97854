/*
 * Enum in the global namespace tagged with KnownTypeToReportCfg: Ambos is 0, Simples is 1 and
 * Compuestos is 2.
 */
using JalreRex.Commons.Services.Reporting.Custom;

[KnownTypeToReportCfg]
public enum ERRecursosComposicion
{
    Ambos,
    Simples,
    Compuestos
}
