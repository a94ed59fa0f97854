namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    /// <summary>
    /// A component of a schedulable row, such as labour or equipment, whose yield can set the row's
    /// daily quantity when quantities are not distributed.
    /// </summary>
    public interface IComponenteDeProgramable
    {
        /// <summary>
        /// Obtiene la clave del componente
        /// </summary>
        string Clave { get; }
        /// <summary>
        /// Obtiene el tipo del componente de programa
        /// </summary>
        TipoDeComponenteDeProgramable TipoDeComponente { get; }
        /// <summary>
        /// Obtiene la unidad de un componente
        /// </summary>
        string Unidad { get; }
        /// <summary>
        /// Obtiene el tipo de unidad de un componente
        /// </summary>
        TipoDeUnidadDeProgramable TipoDeUnidad { get; }
        /// <summary>
        /// Obtiene el rendimiento del componente
        /// </summary>
        decimal Rendimiento { get; }
        /// <summary>
        /// Obtiene la unidad de tiempo de un componente
        /// </summary>
        string UnidadTiempo { get; }
    }
}
