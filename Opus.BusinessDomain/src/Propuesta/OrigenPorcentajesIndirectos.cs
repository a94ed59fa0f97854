/*
 * Source of indirect percentages, PieDePreciosUnitarios or CalculoDeIndirectos, with
 * LocalizedEnumConverter.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Propuesta
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum OrigenPorcentajesIndirectos
    {
        PieDePreciosUnitarios,
        CalculoDeIndirectos
    }
}
