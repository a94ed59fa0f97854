using System.Collections.Generic;
using Opus.BusinessComponents.Repositories;

namespace Opus.BusinessComponents.Services.ExplosionDeInsumos.Helpers
{
    /// <summary>
    /// Joins a project session to the Oid of the project it opens, both ways.
    /// </summary>
    public static class NamespaceDeProyecto
    {
        private static readonly Dictionary<int, string> sesionesPorProyecto = new Dictionary<int, string>();

        public static int ObtenerIdProyecto(string projectSessionId)
        {
            int id = new NHProyectoPropuestaRepository(projectSessionId).ObtenerProyectoPropuesta().Oid;
            lock (sesionesPorProyecto)
            {
                sesionesPorProyecto[id] = projectSessionId;
            }
            return id;
        }

        /// <summary>
        /// The session a project id was read from; null when none was.
        /// </summary>
        public static string ObtenerSesionDeProyecto(int idProyecto)
        {
            string sesion;
            lock (sesionesPorProyecto)
            {
                sesionesPorProyecto.TryGetValue(idProyecto, out sesion);
            }
            return sesion;
        }
    }
}
