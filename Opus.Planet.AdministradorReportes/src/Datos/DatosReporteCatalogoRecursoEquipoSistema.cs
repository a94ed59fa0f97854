/*
 * Binds the generic catalog report data to EquipoVista and adds no members.
 */
using Opus.BusinessDomain.Vistas;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteCatalogoRecursoEquipoSistema : DatosReporteCatalogoRecursosBaseSistema<EquipoVista>
    {

    }
}
