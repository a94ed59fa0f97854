/*
 * Binds the generic catalog report data to RecursoMaterialVista and adds no members.
 */
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteCatalogoRecursoMaterialSistema : DatosReporteCatalogoRecursosBaseSistema<RecursoMaterialVista>
    {

    }
}
