namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Base de los reportes de usuario de los catálogos de recursos.
    /// </summary>
    public class ReporteCatalogoRecursosBase : ReporteModulo1Base
    {
    }
}
