/*
 * Repository for Recurso objects and their view types. Entities are read by ids, key, family, type
 * parameter or equivalence, some overloads taking an incluirCargosFijos flag; view reads return
 * RecursoVista subtypes. CostoHorario and photographs are loaded onto objects passed in, and usage
 * queries return the matrix components that reference a resource.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.FSR;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Vistas;

namespace Opus.BusinessDomain.Repositories
{
    public interface IRecursoRepository
    {
        IList<Recurso> ObtenerRecursos();

        IList<Recurso> ObtenerRecursos(int[] ids);

        IList<Recurso> ObtenerRecursos(bool incluirCargosFijos);

        IList<T> ObtenerRecursosPorTipo<T>()
            where T : Recurso;

        IList<T> ObtenerRecursosPorTipo<T>(bool incluirCargosFijos)
            where T : Recurso;

        IList<T> ObtenerListaDeRecursosPorTipo<T>()
            where T : RecursoVista;

        IList<T> ObtenerListaDeRecursosMateriales<T>()
            where T : RecursoMaterialVista;

        IList<T> ObtenerListaDeRecursosHerramienta<T>()
            where T : RecursoHerramientaVista;

        IList<T> ObtenerListaDeRecursosAuxiliar<T>()
            where T : RecursoAuxiliarVista;

        IList<T> ObtenerListaDeRecursosFlete<T>()
            where T : RecursoFleteVista;

        IList<T> ObtenerListaDeRecursosContrato<T>()
            where T : RecursoContratoVista;

        IList<T> ObtenerListaDeRecursosMatriz<T>()
            where T : RecursoMatrizVista;

        IList<T> ObtenerListaDeRecursosManoDeObra<T>()
            where T : RecursoManoDeObraVista;

        /// <summary>
        /// Unlike the parameterless ObtenerRecursosPorTipo&lt;T&gt;, this overload returns
        /// IList&lt;Recurso&gt;, so callers cast elements to T themselves.
        /// </summary>
        IList<Recurso> ObtenerRecursosPorTipo<T>(int catalogoId)
            where T : Recurso;

        T ObtenerRecurso<T>(int oid) where T : Recurso;

        Recurso ObtenerRecursoPorClave(string clave);

        IList<Recurso> ObtenerRecursosPorFamilia(string[] familias);

        Recurso ObtenerRecursoEquivalente(Recurso recursoReferencia);

        bool ExistenRecursosPorClave(string clave);

        CostoHorario ObtenerCostoHorario(int oid);

        void CargarCostoHorario(CostoHorario costoHorario);

        void CargarFotografia(Recurso recurso);

        void GuardarRecursos(Recurso[] recursos);

        void GuardarRecurso(Recurso recurso);

        void EliminarRecursos(Recurso[] recursos);

        void EliminarRecurso(Recurso recurso);

        RecursoRegistry ObtenerRecursoRegistry();

        IList<RecursoComponente> ObtenerMatricesDondeSeUsa(Recurso recurso);

        /// <summary>
        /// Takes a bare oid and returns integers rather than RecursoComponente objects.
        /// </summary>
        IList<int> ObtenerMatricesDondeSeUsa(int oid);

        /// <summary>
        /// Rows come back as untyped object arrays, so the caller must know each column's position
        /// and type.
        /// </summary>
        IList<object[]> BuscarEnConsumosDeCostoHorario(Recurso recurso);

        IList<string> ObtenerRecursosClaveSimilar(string claveEnReserva);

        CategoriaFasar ObtenerCategoriaFasar(string nombre);

        void GuardarCategoriaFasar(CategoriaFasar categoriaFasar);
    }
}
