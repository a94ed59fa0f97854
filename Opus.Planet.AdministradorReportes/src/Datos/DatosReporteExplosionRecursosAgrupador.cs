/*
 * Report data with the same DetalleExplosionConcepto row list as DatosReporteExplosionConcepto,
 * beside the inherited project and table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.ExplosionDeInsumos;

    public class DatosReporteExplosionRecursosAgrupador : DatosReporteModulo1
    {
        public IList<DetalleExplosionConcepto> Explosion { get; set; }
    }
}
