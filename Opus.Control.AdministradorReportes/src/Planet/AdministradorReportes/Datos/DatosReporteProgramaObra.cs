/*
 * Report data that extends the common module data with the task list the report binds as its
 * Actividad data member.
 */
using System.Collections.Generic;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.AdministradorReportes.Datos {
    public class DatosReporteProgramaObra : DatosReporteModulo2 {

        private IList<Tarea> actividad;

        public IList<Tarea> Actividad {
            get { return actividad; }
            set { actividad = value; }
        }

    
    }
}
