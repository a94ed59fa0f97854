/*
 * Report data holding a list of RecursoEquipo items beside the inherited project and table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.Recursos;

    public class DatosReporteCatalogoRecursoEquipo : DatosReporteModulo1
    {
        public IList<RecursoEquipo> Recurso { get; set; }
    }
}
