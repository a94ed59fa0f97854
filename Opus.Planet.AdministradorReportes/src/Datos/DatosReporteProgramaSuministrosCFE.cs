/*
 * Has the same shape as the generic base, with the list fixed to DetalleSuministroPresupuesto, but
 * does not derive from it.
 */
using Jalrerex.Commons.Data.Atributos;
using Opus.BusinessDomain.ExplosionDeInsumos;
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteProgramaSuministrosCFE : DatosReporteModulo1
    {
        public IList<DetalleSuministroPresupuesto> Suministro { get; set; }
    }
}
