/*
 * Report data holding DetalleSuministroPresupuesto rows as Suministro, beside the inherited
 * project and table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.ExplosionDeInsumos;

    public class DatosReporteProgramaSuministros : DatosReporteModulo1
    {
        public IList<DetalleSuministroPresupuesto> Suministro { get; set; }
    }
}
