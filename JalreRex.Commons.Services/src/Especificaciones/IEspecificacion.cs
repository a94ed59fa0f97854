namespace JalreRex.Commons.Services.Especificaciones
{
    /// <summary>
    /// Interface for A declarative language for extracting entities from repositories
    /// </summary>
    /// <see cref="REF:http://martinfowler.com/apsupp/spec.pdf"/>
    public interface IEspecificacion<T>
    {
        /// <summary>
        /// Determina if model fits conditions
        /// </summary>
        /// <param name="t">model entity</param>
        /// <returns>true if fits, false otherwise</returns>
        bool EsSatisfechaPor(T t);

        /// <summary>
        /// Applies And logic operator to conditions
        /// </summary>
        /// <param name="especificacion">Specified condition</param>
        /// <returns>Current condition</returns>
        IEspecificacion<T> And(IEspecificacion<T> especificacion);

        /// <summary>
        /// Applies OR logic operator to conditions
        /// </summary>
        /// <param name="especificacion">Specified condition</param>
        /// <returns>Current Condition</returns>
        IEspecificacion<T> Or(IEspecificacion<T> especificacion);

        /// <summary>
        /// Applies NOT logic operator to conditions
        /// </summary>
        /// <param name="especificacion">Specified condition</param>
        /// <returns>Current Condition</returns>
        IEspecificacion<T> Not(IEspecificacion<T> especificacion);
    }
}
