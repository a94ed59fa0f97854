using System.ComponentModel;
using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Properties;

namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// Hace referencia a si un recurso es de origen nacional o extranjero
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum OrigenDeRecurso
    {
        /// <summary>
        /// Listed first, so it takes the value zero and is what a default or unset field of this
        /// type holds.
        /// </summary>
        Ninguno,

        /// <summary>
        /// Representa que el recurso es de origen nacional
        /// </summary>
        Nacional,

        /// <summary>
        /// Representa que el recurso es de origen extranjero
        /// </summary>
        [LocalizedDescription(typeof(Resources), "OrigenRecurso.Extranjero")]
        Extranjero
    }
}
