/*
 * Report data holding DetalleExplosionConcepto rows as Explosion, beside the inherited project and
 * table.
 */
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.ExplosionDeInsumos;

    public class DatosReporteExplosionConcepto : DatosReporteModulo1
    {
        public IList<DetalleExplosionConcepto> Explosion { get; set; }
    }
}
