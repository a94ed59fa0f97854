/*
 * Report data holding a list of PersonalEnIndirecto entries beside the inherited project and
 * table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.Indirectos.DTOS;

    public class DatosReportePersonalIndirectos : DatosReporteModulo1
    {
        public IList<PersonalEnIndirecto> PersonalIndirecto { get; set; }
    }
}
