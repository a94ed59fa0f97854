/*
 * Report data holding DetalleExplosionPresupuesto rows as Explosion, beside the inherited project
 * and table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.ExplosionDeInsumos;

    public class DatosReporteExplosionInsumos : DatosReporteModulo1
    {
        public IList<DetalleExplosionPresupuesto> Explosion { get; set; }
    }
}
