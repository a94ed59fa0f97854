namespace JalreRex.Domain
{
    using System;

    /// <summary>
    /// Clase de Excepción de las Reglas del Negocio.
    /// Se lanzan cuando queremos salidas controladas.
    /// No deberían usarse para errores, y sí para mensajes del estilo a "La clave que quieres ya existe".
    /// </summary>
    public class BusinessRuleException : Exception
    {
        /// <summary>
        /// Constructor de la Excepción.
        /// </summary>
        public BusinessRuleException()
            : base()
        {
        }

        /// <summary>
        /// Constructor de la Excepción.
        /// </summary>
        /// <param name="message">Mensaje de la excepción.</param>
        public BusinessRuleException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor de la Excepción.
        /// </summary>
        /// <param name="message">Mensaje de la Excepción.</param>
        /// <param name="innerException">Excepción interna.</param>
        public BusinessRuleException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
