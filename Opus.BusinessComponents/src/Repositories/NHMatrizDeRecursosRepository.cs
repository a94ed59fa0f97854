/*
 * Serves resource analyses through the NHibernate Session inherited from NHBaseRepository, opened
 * for the project session id given to the constructor. An analysis is stored under the same key as
 * the resource it breaks down, so the one working lookup needs only the resource. That lookup
 * loads the components' resources before handing the analysis back.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Repositories;

namespace Opus.BusinessComponents.Repositories
{
    /// <summary>
    /// The unit-price analyses of the project's resources. Only ObtenerMatrizDeRecursos reads them;
    /// the other members are empty bodies: getters return null or zero, and commands do nothing.
    /// </summary>
    public class NHMatrizDeRecursosRepository : NHBaseRepository, IMatrizDeRecursosRepository
    {
        public NHMatrizDeRecursosRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        #region IMatrizDeRecursosRepository Members

        /// <summary>
        /// The unit-price analysis of a composite resource (keyed by the resource's own id), with its
        /// components and their resources; null for a resource without one.
        /// </summary>
        public MatrizDeRecursos ObtenerMatrizDeRecursos(IRecurso recurso)
        {
            // Get looks up by primary key and yields null when no analysis has that id, such as
            // for a simple resource with no breakdown. recurso itself must not be null, since its
            // Oid is read first.
            var matriz = Session.Get<MatrizDeRecursos>(recurso.Oid);
            if (matriz != null)
            {
                // A component's Recurso may still be a lazy proxy. Initialize loads it now, so
                // callers can read each component's resource without it being fetched on first
                // access.
                foreach (var componente in matriz.ObtenerComponentesIList())
                {
                    NHibernate.NHibernateUtil.Initialize(componente.Recurso);
                }
            }
            // The analysis stays attached to the shared Session, so later changes to it are
            // tracked there.
            return matriz;
        }

        public void ActualizarMatrizDeRecursos(IRecurso recurso)
        {
        }

        public Recurso ObtenerMatrizDeRecursosCompleta(IRecurso recurso)
        {
            return null;
        }

        public void CargarMatrizDeRecursosCompleta(IRecurso recurso)
        {
        }

        public void CargarCostoHorarioCompleto(IRecurso recurso)
        {
        }


        /// <summary>
        /// Answers true for any consumo, without reading it.
        /// </summary>
        public bool DebeInicializarConsumoDeCostoHorario(Recurso consumo)
        {
            return true;
        }


        public RecursoComponente ObtenerMatrizComponente(int oid)
        {
            return null;
        }

        /// <summary>
        /// default(List&lt;RecursoComponente&gt;) is null, so callers get null rather than an empty
        /// list; ObtenerRecursosComponenteMatricesPorCatalogo behaves the same way.
        /// </summary>
        public List<RecursoComponente> ObtenerComponentes(int[] ids)
        {
            return default(List<RecursoComponente>);
        }


        public RecursoComponente ObtenerMatrizComponente(int oid, bool obtenerCantidades)
        {
            return null;
        }


        public void RefrescarComponente(RecursoComponente componente)
        {
        }


        public List<RecursoComponente> ObtenerRecursosComponenteMatricesPorCatalogo()
        {
            return default(List<RecursoComponente>);
        }


        public void EliminarComponente(int componenteOid)
        {
        }


        public void GuardarMatrizDeRecursos(MatrizDeRecursos matriz)
        {
        }


        public void GuardarMatrizDeRecursos(MatrizDeRecursos matriz, Opus.BusinessDomain.Recursos.Recurso[] recursosAsociados)
        {
        }

        public IList<T> ObtenerComponentesUsanRecurso<T>(Recurso recurso)
        {
            // Likewise default(IList<T>) is null for every T.
            return default(IList<T>);
        }

        public void BorrarReferencias(Recurso recurso)
        {
        }

        public RecursoComponenteRegistry ObtenerRecursoComponenteRegistry()
        { 
            return null; 
        }

        public void EliminarMatriz(MatrizDeRecursos matriz)
        {
        }

        /// <summary>
        /// Both counters report 0, the default of long.
        /// </summary>
        public long ObtenerNumeroRenglones()
        {
            return default(long);
        }

        public long CheckSum()
        {
            return default(long);
        }

        public IList<ReferenciaCircularDto> ExisteReferenciaCircular()
        {
            return null;
        }

        #endregion
    }
}
