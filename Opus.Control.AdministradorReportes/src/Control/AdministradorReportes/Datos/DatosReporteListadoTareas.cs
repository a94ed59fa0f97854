/*
 * Report data for a task listing: the inherited project plus a task list that the caller assigns;
 * the constructor leaves it null, so readers must handle that case.
 */
using System.Collections.Generic;
using Opus.Control.Domain;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Requisiciones;

using System.Runtime.CompilerServices;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteListadoTareas : DatosReporteModulo2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReporteListadoTareas()
        {
        }

        public IList<Tarea> Tarea { get; set; }
    }
}
