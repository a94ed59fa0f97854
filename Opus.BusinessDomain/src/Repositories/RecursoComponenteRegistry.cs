namespace Opus.BusinessDomain.Repositories
{
    using System.Collections.Generic;
    using System.Linq;
    using Opus.BusinessDomain.Recursos;
    using Opus.BusinessDomain.Recursos.Matrices;

    /// <summary>
    /// Concentrado de componentes con la información resuelta. Evita hacer queries por componente.
    /// </summary>
    public class RecursoComponenteRegistry
    {
        /// <summary>
        /// Componentes.
        /// </summary>
        private List<RecursoComponente> componentes;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="componentes">Componentes del registro.</param>
        public RecursoComponenteRegistry(List<RecursoComponente> componentes)
        {
            // The list is kept, not copied, so outside changes show up in later searches.
            this.componentes = componentes;
        }

        /// <summary>
        /// Obtiene el listado de componentes que pertenecen al registro.
        /// </summary>
        public List<RecursoComponente> Componentes
        {
            get { return this.componentes; }
        }

        /// <summary>
        /// Obtiene los componentes de un recurso/matriz de acuerdo con el valor de su identificador.
        /// </summary>
        /// <param name="matrizOid">Identificador de recurso/matriz.</param>
        /// <returns>Lista de componentes.</returns>
        public List<RecursoComponente> ObtenerComponentesPorMatriz(int matrizOid)
        {
            // Every component must have a Matriz; a null one throws during the search.
            return this.componentes.Where(c => c.Matriz.Oid == matrizOid).ToList();
        }

        /// <summary>
        /// Obtiene los componentes de acuerdo con la clave del recurso.
        /// </summary>
        /// <param name="claveRecurso">Clave del recurso.</param>
        /// <returns>Lista de componentes.</returns>
        public List<RecursoComponente> ObtenerComponentesPorRecurso(string claveRecurso)
        {
            // Components with no resource are skipped; a null key matches only components whose
            // resource key is also null.
            return this.componentes.Where(c => c.Recurso != null && c.Recurso.Clave == claveRecurso).ToList();
        }
    }
}
