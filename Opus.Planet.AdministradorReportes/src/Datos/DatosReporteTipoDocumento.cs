/*
 * Inherits everything from DatosReporteModulo1 and declares no members of its own.
 */
using Opus.BusinessDomain;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteTipoDocumento : DatosReporteModulo1
    {
    }
}
