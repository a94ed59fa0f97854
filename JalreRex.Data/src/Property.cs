using System;

namespace JalreRex.Data
{
    /// <summary>
    /// Una propiedad de una entidad y el valor con que la compara un <see cref="Filter"/>.
    /// </summary>
    public class Property
    {
        public string Name { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// Tipo del valor; cuando falta se toma el del propio valor.
        /// </summary>
        public Type PropertyType { get; set; }
    }
}
