/*
 * Common base for the report data classes, carrying the project each report describes, which
 * starts null until set.
 */
using Opus.Control.Domain.Proyecto;

using System.Runtime.CompilerServices;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteModulo2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReporteModulo2()
        {
        }

        public CProyecto Proyecto { get; set; }
    }
}
