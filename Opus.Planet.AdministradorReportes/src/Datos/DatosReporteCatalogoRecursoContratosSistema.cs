/*
 * Binds the generic catalog report data to RecursoContratoVista and adds no members.
 */
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteCatalogoRecursoContratosSistema : DatosReporteCatalogoRecursosBaseSistema<RecursoContratoVista>
    {

    }
}
