using System.Collections.Generic;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.BusinessDomain.Repositories
{
    /// <summary>
    /// Persistence for resource matrices and their components.
    /// </summary>
    public interface IMatrizDeRecursosRepository
    {
        MatrizDeRecursos ObtenerMatrizDeRecursos(IRecurso recurso);

        void ActualizarMatrizDeRecursos(IRecurso recurso);

        RecursoComponente ObtenerMatrizComponente(int oid);

        /// <summary>
        /// The overload with obtenerCantidades controls whether the component's quantities are
        /// loaded.
        /// </summary>
        RecursoComponente ObtenerMatrizComponente(int oid, bool obtenerCantidades);

        List<RecursoComponente> ObtenerComponentes(int[] ids);

        List<RecursoComponente> ObtenerRecursosComponenteMatricesPorCatalogo();   

        void RefrescarComponente(RecursoComponente componente);

        /// <summary>
        /// Returns a resource with its whole matrix loaded; CargarMatrizDeRecursosCompleta fills in
        /// the given instance instead.
        /// </summary>
        Recurso ObtenerMatrizDeRecursosCompleta(IRecurso recurso);

        void CargarMatrizDeRecursosCompleta(IRecurso recurso);

        /// <summary>
        /// This overload also saves the resources linked to the matrix.
        /// </summary>
        void GuardarMatrizDeRecursos(MatrizDeRecursos matriz, Recurso[] recursosAsociados);

        void GuardarMatrizDeRecursos(MatrizDeRecursos matriz);

        void EliminarComponente(int componenteOid);

        RecursoComponenteRegistry ObtenerRecursoComponenteRegistry();

        void EliminarMatriz(MatrizDeRecursos matriz);

        /// <summary>
        /// Determina si existen referencias circulares en un proyecto.
        /// </summary>
        /// <returns>Una colección con los recursos involucrados en las referencias circulares o 
        /// una colección vacía en caso de que no existan</returns>
        IList<ReferenciaCircularDto> ExisteReferenciaCircular();
    }
}
