/*
 * Report data holding a list of RecursoMaterial items beside the inherited project and table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.Recursos;

    public class DatosReporteCatalogoRecursoMaterial : DatosReporteModulo1
    {
        public IList<RecursoMaterial> Recurso { get; set; }
    }
}
