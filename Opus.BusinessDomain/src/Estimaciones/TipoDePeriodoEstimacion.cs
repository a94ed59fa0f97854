/*
 * Estimate period kinds converted through LocalizedEnumConverter, from Diario at zero to
 * Personalizado at four.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Estimaciones
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDePeriodoEstimacion
    {
        Diario,
        Semanal,
        Quincenal,
        Mensual,
        Personalizado,
    }
}
