/*
 * Report data holding RenglonDePresupuesto rows as AgrDetalle, with no Concepto view unlike
 * DatosReportePresupuestoAgrupador.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.Presupuesto;

    public class DatosReporteProgramaObraAgrupador : DatosReporteModulo1
    {
        public IList<RenglonDePresupuesto> AgrDetalle { get; set; }
    }
}
