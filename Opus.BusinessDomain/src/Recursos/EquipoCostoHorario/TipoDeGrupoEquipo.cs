/*
 * Localized enumeration with Ninguno 0, GrupoI 1, GrupoII 2 and Otro 3; TipoDeCostoHorario puts
 * Otro at 0, so only GrupoI and GrupoII keep their meaning when cast between the two.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.BusinessDomain.Recursos.EquipoCostoHorario
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeGrupoEquipo
    {
        Ninguno,
        GrupoI,
        GrupoII,
        Otro
    }
}
