/*
 * Estimate kinds converted through LocalizedEnumConverter; Normal aliases Ordinaria, so both are
 * zero.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Estimaciones
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeEstimacion
    {
        Ordinaria,
        VolumenExtraordinario,
        Normal = Ordinaria
    }
}
