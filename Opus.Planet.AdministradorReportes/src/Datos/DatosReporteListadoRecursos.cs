/*
 * Report data holding a list of general Recurso items beside the inherited project and table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.Recursos;

    public class DatosReporteListadoRecursos : DatosReporteModulo1
    {
        public IList<Recurso> Recurso { get; set; }
    }
}
