/*
 * Budget report data: Concepto rows, a Sobrecostos list and an extras object shown under the name
 * Reporte, meeting IDatosReportePresupuesto on top of the inherited project and table.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Jalrerex.Commons.Data.Atributos;
    using Opus.BusinessDomain.Presupuesto;
    using Opus.BusinessDomain.Presupuesto.Sobrecostos;

    public class DatosReportePresupuesto : DatosReporteModulo1, IDatosReportePresupuesto
    {
        public IList<RenglonDePresupuesto> Concepto { get; set; }
        public List<Sobrecosto> Sobrecostos { get; set; }

        [DisplayName("Reporte")]
        public DatosReportePresupuestoExtras DatosReportePresupuestoExtras { get; set; }

        /// <summary>
        /// Sobrecostos and the extras start as empty objects, so readers can use them without a
        /// null check; Concepto stays null until assigned.
        /// </summary>
        public DatosReportePresupuesto()
        {
            Sobrecostos = new List<Sobrecosto>();
            DatosReportePresupuestoExtras = new DatosReportePresupuestoExtras();
        }
    }
}
