/*
 * Lists how equipment use is controlled, from Diario (0) to Horas (4), with localized conversion.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.PlaneacionDeEquipos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoControlEquipo
    {
        Diario, Semanal, Quincenal, Mensual, Horas
    }
}
