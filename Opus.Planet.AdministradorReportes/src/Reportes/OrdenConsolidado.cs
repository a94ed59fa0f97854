/*
 * Two ordering options, with ComoEnPresupuesto as 0. Unlike most enums in Reportes, it is not
 * marked with KnownTypeToReportCfg.
 */
namespace Opus.Planet.AdministradorReportes.Reportes
{
    public enum OrdenConsolidado
    {
        ComoEnPresupuesto,
        PorClave
    }
}
