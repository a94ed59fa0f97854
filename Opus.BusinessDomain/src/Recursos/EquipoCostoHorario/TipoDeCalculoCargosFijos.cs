/*
 * Localized enumeration where Ninguno is the implicit 0, Estandar is 1 and Argentina is 2.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.BusinessDomain.Recursos.EquipoCostoHorario
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeCalculoCargosFijos
    {
        Ninguno,
        Estandar,
        Argentina
    }
}
