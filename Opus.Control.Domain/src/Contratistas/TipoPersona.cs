/*
 * Holds the legal person type for a contractor, with localized conversion.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratistas
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoPersona
    {
        /// <summary>
        /// Natural, Persona
        /// </summary>
        Fisica = 0,        
        /// <summary>
        /// Moral follows Fisica and takes value 1, while Fisica is the default.
        /// </summary>
        Moral
    }
}
