/*
 * Localized enumeration numbered 0 to 3 from Ninguno; only RentadoaCompra has a resource key,
 * PropierarioDeRecursoHerramienta.RentadoParaCompra.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Properties;

namespace Opus.BusinessDomain.Recursos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PropierarioDeRecurso
    {
        Ninguno,
        Propio,
        Rentado,
        [LocalizedDescription(typeof(Resources), "PropierarioDeRecursoHerramienta.RentadoParaCompra")]
        RentadoaCompra
    }
}
