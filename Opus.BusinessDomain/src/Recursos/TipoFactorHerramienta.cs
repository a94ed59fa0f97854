/*
 * Localized enumeration where Estandar is 0 with no description key, while HerramientaDeMano and
 * EquipoDeSeguridad read keys from Resources.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Properties;

namespace Opus.BusinessDomain.Recursos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoFactorHerramienta
    {
        Estandar,
        [LocalizedDescription(typeof(Resources), "TipoFactorHerramienta.HerramientaDeMano")]
        HerramientaDeMano,
        [LocalizedDescription(typeof(Resources), "TipoFactorHerramienta.EquipoDeSeguridad")]
        EquipoDeSeguridad
    }
}
