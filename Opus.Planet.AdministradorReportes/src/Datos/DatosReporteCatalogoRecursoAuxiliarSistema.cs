/*
 * Binds the generic catalog report data to RecursoAuxiliarVista and adds no members.
 */
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteCatalogoRecursoAuxiliarSistema : DatosReporteCatalogoRecursosBaseSistema<RecursoAuxiliarVista>
    {

    }
}
