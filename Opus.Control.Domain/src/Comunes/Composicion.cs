/*
 * Says whether an item has components. Ninguno is 0 and is the default value.
 */
namespace Opus.Control.Domain.Comunes
{
    public enum Composicion
    {
        Ninguno,
        /// <summary>
        /// No tiene componentes
        /// </summary>
        Simple,
        /// <summary>
        /// Tiene componentes
        /// </summary>
        Compuesto,
        /// <summary>
        /// Basico and Intermedio are aliases of 1 and 2, so they cannot be told apart from Simple
        /// and Compuesto.
        /// </summary>
        Basico = Simple,
        Intermedio = Compuesto
    }
}
