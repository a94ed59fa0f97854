/*
 * Binds the generic catalog report data to RecursoManoDeObraVista and adds no members.
 */
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteCatalogoRecursoManoDeObraSistema : DatosReporteCatalogoRecursosBaseSistema<RecursoManoDeObraVista>
    {

    }
}
