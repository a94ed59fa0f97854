/*
 * Construction law scope with LocalizedEnumConverter: Federal zero, Estatal one.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Propuesta
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum LeyDeConstruccion
    {
        Federal,
        Estatal
    }
}
