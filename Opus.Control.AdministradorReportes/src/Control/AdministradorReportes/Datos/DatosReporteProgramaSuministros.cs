/*
 * Report data for a supply schedule: the inherited project plus a list of analysed resources per
 * activity, assigned by the caller and null until then.
 */
using System.Collections.Generic;
using Opus.Control.Domain.ExplosionDeRecursos;

using System.Runtime.CompilerServices;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteProgramaSuministros : DatosReporteModulo2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReporteProgramaSuministros()
        {
        }

        public IList<RecursoAnalizadoActividad> Suministro { get; set; }
    }
}
