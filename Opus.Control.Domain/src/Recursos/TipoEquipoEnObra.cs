/*
 * Says whether equipment on site is Propio (0) or Rentado (1).
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Recursos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoEquipoEnObra
    {
        Propio, Rentado
    }
}
