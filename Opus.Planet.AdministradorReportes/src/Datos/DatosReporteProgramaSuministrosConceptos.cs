/*
 * Report data with the same DetalleSuministroActividad row list as
 * DatosReporteProgramaSuministrosAgrupador, beside the inherited members.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.ExplosionDeInsumos;

    public class DatosReporteProgramaSuministrosConceptos : DatosReporteModulo1
    {
        public IList<DetalleSuministroActividad> Suministro { get; set; }
    }
}
