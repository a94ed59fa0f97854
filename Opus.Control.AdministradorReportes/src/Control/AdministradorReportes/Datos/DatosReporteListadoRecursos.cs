/*
 * Report data for a resource listing: the inherited project plus a list of resources, which stays
 * null until the caller assigns it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteListadoRecursos : DatosReporteModulo2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReporteListadoRecursos()
        {
        }

        public IList<Opus.Control.Domain.Recursos.Recurso> Recurso { get; set; }
    }
}
