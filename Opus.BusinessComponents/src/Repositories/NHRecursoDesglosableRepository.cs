/*
 * Implements the resource, resource-breakdown and analysis repository interfaces over the
 * NHibernate session of NHBaseRepository. Most members have empty bodies: lookups return null or a
 * default, ExistenRecursosPorClave answers true, and commands do nothing. The working code is in
 * the analysis section. ObtenerAnalisisAuxiliares reads compound resources in a short-lived
 * session of its own and loads their component resources before closing it. ObtenerAnalisisBasicos
 * narrows that result to analyses built only from simple resources. The parameterless overloads
 * forward to their bool overloads with false.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.FSR;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Repositories;
using Opus.BusinessDomain.Vistas;

namespace Opus.BusinessComponents.Repositories
{
    /// <summary>
    /// Provides a concrete implementation of <see cref="IRecursoDesglosableRepository"/>
    /// using the persistence server NHibernate (<see cref="http://www.hibernate.org/343.html"/>)
    /// </summary>
    public class NHRecursoDesglosableRepository : NHBaseRepository, IRecursoDesglosableRepository, IRecursoRepository, IMatrizDeRecursosRepository
    {
        /// <summary>
        /// The project session id goes to NHBaseRepository, which holds the Session.
        /// ObtenerAnalisisAuxiliares does not use that Session; it opens its own through
        /// SessionProvider.
        /// </summary>
        public NHRecursoDesglosableRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        private readonly IRecursoRepository recursoRepository;
        private readonly IMatrizDeRecursosRepository matrizRepository;

        #region IRecursoDesglosableRepository Members

        public CostoHorario ObtenerCostoHorario(int oid)
        {
            return null;
        }

        public void CargarCostoHorario(CostoHorario costoHorario)
        {
        }

        public IList<T> ObtenerListaDeRecursosPorTipo<T>()
            where T : RecursoVista
        {
            return null;
        }

        public IList<T> ObtenerListaDeRecursosMateriales<T>()
            where T : RecursoMaterialVista
        {
            return null;
        }

        public IList<T> ObtenerListaDeRecursosHerramienta<T>()
            where T : RecursoHerramientaVista
        {
            return null;
        }

        public IList<T> ObtenerListaDeRecursosAuxiliar<T>()
            where T : RecursoAuxiliarVista
        {
            return null;
        }

        public IList<T> ObtenerListaDeRecursosEquipo<T>()
            where T : EquipoVista
        {
            return null;
        }


        public IList<T> ObtenerListaDeRecursosFlete<T>()
            where T : RecursoFleteVista
        {
	        return null;
        }

        public IList<T> ObtenerListaDeRecursosContrato<T>()
            where T : RecursoContratoVista
        {
            return null;
        }

        public IList<T> ObtenerListaDeRecursosMatriz<T>()
            where T : RecursoMatrizVista
        {
            return null;
        }

        public IList<T> ObtenerListaDeRecursosManoDeObra<T>()
            where T : RecursoManoDeObraVista
        {
	        return null;
        }

        public IList<Recurso> ObtenerRecursos()
        {
            // Forwards with incluirCargosFijos set to false, so it returns what that overload
            // returns, which here is null.
            return ObtenerRecursos(false);
        }

        public IList<Recurso> ObtenerRecursos(int[] ids)
        {
	        return null;
        }

        public IList<Recurso> ObtenerRecursos(bool incluirCargosFijos)
        {
	        return null;
        }

        public IList<T> ObtenerRecursosPorTipo<T>()
            where T : Recurso
        {
            // Same forwarding as ObtenerRecursos(): false for incluirCargosFijos, giving null
            // here.
            return ObtenerRecursosPorTipo<T>(false);
        }

        public IList<T> ObtenerRecursosPorTipo<T>(bool incluirCargosFijos)
            where T : Recurso
        {
	        return null;
        }

        public T ObtenerRecurso<T>(int oid) where T : Recurso
        {
	        return null;
        }

        public Recurso ObtenerRecursoPorClave(string clave)
        {
            return null;
        }

        public Recurso ObtenerRecursoEquivalente(Recurso recursoReferencia)
        {
	        return null;
        }

        public bool ExistenRecursosPorClave(string clave)
        {
	        // Reports true for any clave, including null or empty, without a lookup.
	        return true;
        }

        public void CargarFotografia(Recurso recurso)
        {
	        
        }

        public void GuardarRecursos(Recurso[] recursos)
        {
	        
        }

        public void GuardarRecurso(Recurso recurso)
        {
	        
        }

        public void EliminarRecursos(Recurso[] recursos)
        {
	        
        }

        public void EliminarRecurso(Recurso recurso)
        {
	        
        }

        public RecursoRegistry ObtenerRecursoRegistry()
        {
            return null;
        }

        public IList<RecursoComponente> ObtenerMatricesDondeSeUsa(Recurso recurso)
        {
	        return null;
        }

        public IList<int> ObtenerMatricesDondeSeUsa(int oid)
        {
	        return null;
        }

        public IList ObtenerRecursosNoReferenciados()
        {
	        return null;
        }

        public IList<Recurso> ObtenerRecursosPorFamilia(string[] familias)
        {
            return null;
        }

        public IList<string> ObtenerRecursosClaveSimilar(string claveEnReserva)
        {
            return null;
        }

        /// <summary>
        /// This overload takes an int catalogoId and returns IList&lt;Recurso&gt; rather than
        /// IList&lt;T&gt;. It returns null.
        /// </summary>
        public IList<Recurso> ObtenerRecursosPorTipo<T>(int catalogoId) where T: Recurso
        {
            return null;
        }

        public CalculosDecimalesInfo ObtenerInformacionDeDecimales()
        {
            return null;
        }

        #endregion

        #region Matrices

        public CategoriaFasar ObtenerCategoriaFasar(string nombre)
        {
            return null;
        }

        public void GuardarCategoriaFasar(CategoriaFasar categoriaFasar)
        {

        }

        public IList<ReferenciaCircularDto> ExisteReferenciaCircular()
        {
            return null;
        }

        #endregion

        #region IMatrizDeRecursosRepository Members

        public MatrizDeRecursos ObtenerMatrizDeRecursos(IRecurso recurso)
        {
            return null;
        }

        public void ActualizarMatrizDeRecursos(IRecurso recurso)
        {
	        
        }

        public RecursoComponente ObtenerMatrizComponente(int oid)
        {
            return null;
        }

        public RecursoComponente ObtenerMatrizComponente(int oid, bool obtenerCantidades)
        {
            return null;
        }

        public List<RecursoComponente> ObtenerComponentes(int[] ids)
        {
            // default(List<RecursoComponente>) is null, as in
            // ObtenerRecursosComponenteMatricesPorCatalogo below.
            return default(List<RecursoComponente>);
        }

        public List<RecursoComponente> ObtenerRecursosComponenteMatricesPorCatalogo()
        {
            return default(List<RecursoComponente>);
        }

        public void RefrescarComponente(RecursoComponente componente)
        {
	        
        }

        public Recurso ObtenerMatrizDeRecursosCompleta(IRecurso recurso)
        {
	        return null;
        }

        public void CargarMatrizDeRecursosCompleta(IRecurso recurso)
        {
	        
        }

        public void GuardarMatrizDeRecursos(MatrizDeRecursos matriz, Recurso[] recursosAsociados)
        {
	        
        }

        public void GuardarMatrizDeRecursos(MatrizDeRecursos matriz)
        {
	        
        }

        public void EliminarComponente(int componenteOid)
        {
	        
        }

        public RecursoComponenteRegistry ObtenerRecursoComponenteRegistry()
        {
            return null;
        }

        public void EliminarMatriz(int oidMatriz)
        {
	        
        }

        public void EliminarMatriz(MatrizDeRecursos matriz)
        {
	        
        }
        #endregion

        #region Analisis
        /// <summary>
        /// The analyses (compound resources) of the given kinds, limited to the given resource ids
        /// when they are given, whose components are all simple resources.
        /// </summary>
        public IList<Recurso> ObtenerAnalisisBasicos(IList<int> recursosIds, IList<TipoDeRecurso> tipos)
        {
            // Components with a null Recurso count as simple. An analysis with no components
            // passes, because All is true on an empty sequence. For example, an analysis with a
            // simple component A and a compound component B is dropped, while one with A alone is
            // kept. The test reads c.Recurso.Composicion after the session in
            // ObtenerAnalisisAuxiliares has closed. It works because that method has already
            // loaded each component's resource.
            return ObtenerAnalisisAuxiliares(recursosIds, tipos)
                .Where(r => r.Matriz.ObtieneComponentes().All(c => c.Recurso == null || c.Recurso.Composicion != ComposicionDeRecurso.Compuesto))
                .ToList();
        }

        /// <summary>
        /// The analyses (compound resources) of the given kinds, limited to the given resource ids
        /// when they are given, with their components' resources, read in a session of their own
        /// that is closed again: the reports reattach each analysis to the session they print it in.
        /// </summary>
        public IList<Recurso> ObtenerAnalisisAuxiliares(IList<int> recursosIds, IList<TipoDeRecurso> tipos)
        {
            // The session is disposed when the using block ends. Anything the caller reads later
            // must therefore be loaded before the return.
            using (var session = SessionProvider.OpenSession())
            {
                // Only the Composicion test is part of the query, and ToList runs it. The kind, id
                // and Matriz tests then run in memory over every compound resource. tipos must not
                // be null. A null recursosIds means no id limit, while an empty one matches
                // nothing.
                var analisis = session.Query<Recurso>().Where(r => r.Composicion == ComposicionDeRecurso.Compuesto).ToList()
                    .Where(r => tipos.Contains(r.TipoDeNaturaleza) && (recursosIds == null || recursosIds.Contains(r.Oid)) && r.Matriz != null)
                    .ToList();
                // Components with no Recurso are skipped, since there is nothing to load for them.
                foreach (var componente in analisis.SelectMany(r => r.Matriz.ObtieneComponentes()).Where(c => c.Recurso != null))
                {
                    NHibernate.NHibernateUtil.Initialize(componente.Recurso);
                    // Each component resource's Naturaleza is loaded as well. Reading it after the
                    // session closes then does not go through an unloaded proxy of a closed
                    // session.
                    NHibernate.NHibernateUtil.Initialize(componente.Recurso.Naturaleza);
                }
                // Returning inside the using block still disposes the session before the caller
                // receives the list.
                return analisis;
            }
        }
        #endregion

        #region Costo Horario
        public IList<object[]> BuscarEnConsumosDeCostoHorario(Recurso recurso)
        {
            return null;
        }

        #endregion
    }
}
