/*
 * Binds the generic catalog report data to RecursoMatrizVista and adds no members.
 */
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteCatalogoRecursoConceptoSistema : DatosReporteCatalogoRecursosBaseSistema<RecursoMatrizVista>
    {

    }
}
