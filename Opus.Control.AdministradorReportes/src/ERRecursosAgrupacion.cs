/*
 * Enum in the global namespace tagged with KnownTypeToReportCfg: SinAgrupar is 0, PorTipo is 1 and
 * PorFamilia is 2.
 */
using JalreRex.Commons.Services.Reporting.Custom;

[KnownTypeToReportCfg]
public enum ERRecursosAgrupacion
{
    SinAgrupar,
    PorTipo,
    PorFamilia
}
