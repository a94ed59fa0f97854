/*
 * Holds the state of a consumption record. Fixed values 0 to 2 keep stored numbers stable, and
 * PorRegistrar is the default.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Consumos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstatusConsumo
    {
        PorRegistrar = 0,
        Registrado = 1,
        Cancelado = 2
    }
}
