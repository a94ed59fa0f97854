/*
 * Report data for a resource explosion: one list of RecursoAnalizadoActividad, null until
 * assigned, added to the inherited data.
 */
using System.Collections.Generic;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteExplosion : DatosReporteModulo2
    {
        private IList<Domain.ExplosionDeRecursos.RecursoAnalizadoActividad> explosion;
        public IList<Domain.ExplosionDeRecursos.RecursoAnalizadoActividad> Explosion
        {
            get { return this.explosion; }
            set { this.explosion = value; }
        }
    }
}
