using Opus.BusinessDomain.Repositories;

namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    ///  Especificacion de dominio que exige que un recurso tenga una clave no existente en el repositorio dado.
    /// </summary>
    [System.Obsolete]
    public class RecursoClaveUnicaSpecification
    {
        /// <summary>
        /// Indica si recurso cumple con la especificacion de clave unica-
        /// </summary>
        /// <param name="recurso">Recurso para evaluar la especificacion.</param>
        /// <param name="repository">Repositorio de recursos a evaluar la especificacion contra un repositorio.</param>
        /// <returns><em>true</em> si cumple con la especificacion.</returns>
        public bool EsSatisfechoPor(Recurso recurso, IRecursoRepository repository)
        {
            // Delegates to the key overload, so only the key is checked; a null recurso throws
            // before the repository is reached.
            return EsSatisfechoPor(recurso.Clave, repository);
        }

        /// <summary>
        /// Indica si recurso cumple con la especificacion de clave unica-
        /// </summary>
        /// <param name="clave">Clave del recurso para evaluar la especificacion.</param>
        /// <param name="repository">Repositorio de recursos a evaluar la especificacion contra un repositorio.</param>
        /// <returns><em>true</em> si cumple con la especificacion.</returns>
        public bool EsSatisfechoPor(string clave, IRecursoRepository repository)
        {
            // The key satisfies the rule only when the repository reports no resource with it, so
            // a key already held by this same resource also fails.
            var existenLasClaves = repository.ExistenRecursosPorClave(clave);
            return !existenLasClaves;
        }
    }
}
