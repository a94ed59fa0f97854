/*
 * Report data holding RenglonDePresupuesto rows as Concepto, beside the inherited project and
 * table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.Presupuesto;

    public class DatosReporteListadoConceptos : DatosReporteModulo1
    {
        public IList<RenglonDePresupuesto> Concepto { get; set; }
    }
}
