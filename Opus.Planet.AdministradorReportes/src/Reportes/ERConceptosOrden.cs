/*
 * Three ordering options. PorClave is 0, so a field left unset means PorClave.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [KnownTypeToReportCfg]
    public enum ERConceptosOrden
    {
        PorClave,
        PorDescripcion,
        PorMonto
    }
}
