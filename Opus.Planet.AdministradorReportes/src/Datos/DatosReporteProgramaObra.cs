/*
 * Report data holding RenglonDePresupuesto rows as Actividad, beside the inherited project and
 * table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.Presupuesto;

    public class DatosReporteProgramaObra: DatosReporteModulo1
    {
        public IList<RenglonDePresupuesto> Actividad { get; set; }
    }
}
