/*
 * Report data holding DetalleSuministroActividad rows as Suministro, beside the inherited project
 * and table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.ExplosionDeInsumos;

    public class DatosReporteProgramaSuministrosAgrupador : DatosReporteModulo1
    {
        public IList<DetalleSuministroActividad> Suministro { get; set; }
    }
}
