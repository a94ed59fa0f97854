/*
 * Report data for an execution plan: the inherited project plus a task list, which the caller must
 * assign since it starts null.
 */
using System.Collections.Generic;
using Opus.Control.Domain.PlanDeEjecucion;

using System.Runtime.CompilerServices;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReportePlanDeEjecucion : DatosReporteModulo2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReportePlanDeEjecucion()
        {
        }

        public IList<Tarea> Tarea { get; set; }

    }
}
