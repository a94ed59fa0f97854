/*
 * Carries the explosion level and the resource-type filter that DebeExplotar applies when
 * SoloSeleccionados is set.
 */
using Opus.BusinessDomain.Recursos;
using System.Collections.Generic;


namespace Opus.BusinessComponents.Services.ExplosionDeInsumos {
    public class ParametrosDeExplosionArgs  {

        public NivelDeExplosion NivelExplosion { get; private set; }
        /// <summary>
        /// Only the constructor sets this, and it defaults to null.
        /// </summary>
        public HashSet<TipoDeRecurso> TiposDeRecursoAdmitidos { get; private set; }
        public OpcionesDeEstimacion OpcionesDeEstimacion { get; set; }
        public bool SoloSeleccionados { get; set; }

        public ParametrosDeExplosionArgs(NivelDeExplosion nivelExplosion, HashSet<TipoDeRecurso> tiposDeRecursoAdmitidos = null) {
            NivelExplosion = nivelExplosion;
            TiposDeRecursoAdmitidos = tiposDeRecursoAdmitidos;
            // Defaults to true, so with a null type set, filtering throws unless callers turn this
            // off.
            SoloSeleccionados = true;
        }
    }
}
