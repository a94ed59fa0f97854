namespace Opus.BusinessDomain.Repositories
{
    using System.Collections.Generic;
    using System.Linq;
    using Opus.BusinessDomain.Recursos;

    /// <summary>
    /// En el registro es posible localizar un recurso usando su identificador (rápido y seguro) o su clave (rápido pero no seguro).
    /// </summary>
    public class RecursoRegistry
    {
        /// <summary>
        /// Recursos que pertenecen al registro.
        /// </summary>
        private List<Recurso> recursos;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="lista">Recursos.</param>
        public RecursoRegistry(List<Recurso> lista)
        {
            // The list is kept as given, so edits made by callers are seen by later searches.
            this.recursos = lista;
        }

        /// <summary>
        /// Obtiene los recursos del registro.
        /// </summary>
        public List<Recurso> Recursos
        {
            get { return this.recursos; }
        }

        /// <summary>
        /// Obtiene un recurso del registro.
        /// </summary>
        /// <param name="oid">Identificador del recurso.</param>
        /// <returns>Recurso requerido.</returns>
        public Recurso ObtenerRecurso(int oid)
        {
            return this.recursos.FirstOrDefault(r => r.Oid == oid);
        }

        /// <summary>
        /// Obtiene un recurso del registro.
        /// </summary>
        /// <param name="clave">Clave del recurso.</param>
        /// <returns>Recurso requerido.</returns>
        public Recurso ObtenerRecursoPorClave(string clave)
        {
            // Keys may repeat, so this returns the first match in list order, or null.
            return this.recursos.FirstOrDefault(r => r.Clave == clave);
        }
    }
}
