/*
 * Report data holder that adds a list of Tarea entries, AgrDetalle, to DatosReporteModulo2; it is
 * null until assigned.
 */
using Opus.Control.Domain;
using Opus.Control.Domain.PlanDeEjecucion;
using System.Collections.Generic;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteProgramaObraAgrupador : DatosReporteModulo2
    {
        IList<Tarea> agrdetalle;
        public IList<Tarea> AgrDetalle
        {
            get { return agrdetalle; }
            set { agrdetalle = value; }
        }
    }
}
