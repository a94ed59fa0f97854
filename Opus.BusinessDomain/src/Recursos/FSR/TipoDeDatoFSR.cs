/*
 * Localized enumeration with Configuracion as 0, the default, and Calculado as 1.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.BusinessDomain.Recursos.FSR
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeDatoFSR
    {
        Configuracion,
        Calculado
    }
}
