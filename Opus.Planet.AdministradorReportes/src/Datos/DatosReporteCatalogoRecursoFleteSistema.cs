/*
 * Binds the generic catalog report data to RecursoFleteVista and adds no members.
 */
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteCatalogoRecursoFleteSistema : DatosReporteCatalogoRecursosBaseSistema<RecursoFleteVista>
    {

    }
}
