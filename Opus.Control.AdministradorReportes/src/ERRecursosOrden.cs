/*
 * Enum in the global namespace tagged with KnownTypeToReportCfg: PorClave is 0 and PorDescripcion
 * is 1.
 */
using JalreRex.Commons.Services.Reporting.Custom;

[KnownTypeToReportCfg]
public enum ERRecursosOrden
{
    PorClave,
    PorDescripcion
}
