/*
 * Budget row origin; Concepto aliases Presupuesto, so both share the value zero.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Presupuesto
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum OrigenRenglon
    {
        Presupuesto,
        FueraDeCatalogo,
        Concepto = Presupuesto,
    }
}
