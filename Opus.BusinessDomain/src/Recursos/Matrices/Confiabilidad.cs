/*
 * Localized enumeration where all three members carry LocalizedDescription keys; with no Ninguno
 * member, Confiable is 0 and therefore the default value.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Properties;

namespace Opus.BusinessDomain.Recursos.Matrices
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum Confiabilidad
    {
        [LocalizedDescription(typeof(Resources), "Confiabilidad.Confiable")]
        Confiable,
        [LocalizedDescription(typeof(Resources), "Confiabilidad.Intermedio")]
        Intermedio,
        [LocalizedDescription(typeof(Resources), "Confiabilidad.Preliminar")]
        Preliminar
    }
}
