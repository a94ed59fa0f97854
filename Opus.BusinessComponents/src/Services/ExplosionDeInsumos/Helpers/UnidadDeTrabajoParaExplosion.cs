using Opus.BusinessComponents.Services.ExplosionDeInsumos.Interface;

namespace Opus.BusinessComponents.Services.ExplosionDeInsumos.Helpers
{
    /// <summary>
    /// The project of a session; its id is read on first use.
    /// </summary>
    public class UnidadDeTrabajoParaExplosion : IUnidadDeTrabajoParaExplosion
    {
        private readonly string projectSessionId;
        private int? contenedorId;

        public UnidadDeTrabajoParaExplosion(string projectSessionId)
        {
            this.projectSessionId = projectSessionId;
        }

        public int ContenedorId
        {
            get { return (contenedorId ?? (contenedorId = NamespaceDeProyecto.ObtenerIdProyecto(projectSessionId))).Value; }
        }
    }
}
