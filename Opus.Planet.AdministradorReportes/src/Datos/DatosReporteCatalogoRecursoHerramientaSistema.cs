/*
 * Binds the generic catalog report data to RecursoHerramientaVista and adds no members.
 */
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteCatalogoRecursoHerramientaSistema : DatosReporteCatalogoRecursosBaseSistema<RecursoHerramientaVista>
    {

    }
}
