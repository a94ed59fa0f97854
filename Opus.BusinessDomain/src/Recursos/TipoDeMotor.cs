/*
 * Localized enumeration with NoUtiliza as 0, so an unset value reads as NoUtiliza; Neumatico is 4.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.BusinessDomain.Recursos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeMotor
    {
        NoUtiliza,
        Diesel,
        Gasolina,
        Electrico,
        Neumatico
    }
}
