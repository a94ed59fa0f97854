/*
 * Two-value enum tagged with KnownTypeToReportCfg, numbered implicitly: Catalogo is 0 and
 * SoloBasicos is 1.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum AmbitoAuxiliares
    {
        Catalogo,
        SoloBasicos
    }
}
