/*
 * Binds the generic catalog report data to the base RecursoVista, so the list is typed to the base
 * view rather than one subclass.
 */
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteCatalogoTodosSistema : DatosReporteCatalogoRecursosBaseSistema<RecursoVista>
    {
    }
}
