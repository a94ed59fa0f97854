/*
 * Grouped budget report data whose rows live in AgrDetalle, with Concepto pointing at the same
 * list so the class meets IDatosReportePresupuesto.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Jalrerex.Commons.Data.Atributos;
    using Opus.BusinessDomain.Presupuesto;

    public class DatosReportePresupuestoAgrupador : DatosReporteModulo1, IDatosReportePresupuesto
    {
        public IList<RenglonDePresupuesto> AgrDetalle { get; set; }

        [DisplayName("Reporte")]
        public DatosReportePresupuestoExtras DatosReportePresupuestoExtras { get; set; }

        /// <summary>
        /// Returns the AgrDetalle list itself, null while AgrDetalle is unset, and is marked
        /// Reportable(false) like Obra.
        /// </summary>
        [Reportable(false)]
        public IList<RenglonDePresupuesto> Concepto => AgrDetalle;

        /// <summary>
        /// Only the extras get a default; AgrDetalle, and so Concepto, stay null until assigned.
        /// </summary>
        public DatosReportePresupuestoAgrupador()
        {
            DatosReportePresupuestoExtras = new DatosReportePresupuestoExtras();
        }
    }
}
