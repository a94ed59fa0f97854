/*
 * Report data holding a list of CostoHorario items beside the project and table inherited from the
 * base.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.Recursos;

    public class DatosReporteCatalogoRecursoCostoHorario : DatosReporteModulo1
    {
        public IList<CostoHorario> Recurso { get; set; }
    }
}
