/*
 * Explosion adjustment mode with LocalizedEnumConverter; SinAjuste is the zero default.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Propuesta
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoAjusteExplosion
    {
        SinAjuste,
        SobreInsumoMasImportante,
    }
}
