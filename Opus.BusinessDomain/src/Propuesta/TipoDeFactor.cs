/*
 * Factor groups with LocalizedEnumConverter: CargoFijo, Consumo and Operacion at zero to two.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Propuesta
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeFactor
    {
        CargoFijo,

        Consumo,

        Operacion,
    }
}
