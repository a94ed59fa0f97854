/*
 * Report data for a resource explosion by activity, holding one settable list of
 * RecursoAnalizadoActividad that stays null until a caller assigns it.
 */
using System.Collections.Generic;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteExplosionActividad : DatosReporteModulo2
    {
        private IList<Domain.ExplosionDeRecursos.RecursoAnalizadoActividad> explosion; 
        public IList<Domain.ExplosionDeRecursos.RecursoAnalizadoActividad> Explosion
        {
            get { return this.explosion; }
            set { this.explosion = value; }
        }
    }
}
