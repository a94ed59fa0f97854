using System;

namespace Opus.BusinessDomain.Presupuesto
{
    /// <summary>
    /// Representa una marca de data que determina a una propiedad como posible candidata a el cálculo del valor
    /// de un sobrecosto.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ValorDeSobrecostoAttribute : System.Attribute
    {
        /// <summary>
        /// Construye una instancia de la clase <see cref="ValorDeSobrecostoAttribute" />
        /// </summary>
        public ValorDeSobrecostoAttribute()
        {
        }
    }
}
