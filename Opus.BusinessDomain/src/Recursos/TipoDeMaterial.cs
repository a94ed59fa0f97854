/*
 * Localized enumeration: Ninguno 0 and the default, Consumo 1, Permanente 2.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.BusinessDomain.Recursos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeMaterial
    {
        Ninguno,
        Consumo,
        Permanente
    }
}
