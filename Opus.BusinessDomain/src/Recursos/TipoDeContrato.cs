/*
 * Localized enumeration numbered 0 to 3 from Ninguno; only Subcontrato carries a
 * LocalizedDescription key.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Properties;

namespace Opus.BusinessDomain.Recursos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeContrato
    {
        Ninguno,
        [LocalizedDescription(typeof(Resources), "TipoDeContrato.Subcontarato")]
        Subcontrato,
        Acarreo,
        Destajo
    }
}
