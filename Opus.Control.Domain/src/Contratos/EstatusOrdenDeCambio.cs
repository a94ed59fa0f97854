/*
 * Holds a two-state authorization. Because SinAutorizar is 0, a change order starts unauthorized
 * until it is set to Autorizada (1).
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratos
{
    /// <summary>
    /// Especifica si una orden de cambio ya fue autorizada o no para suministrar
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstatusOrdenDeCambio
    {
        SinAutorizar,
        Autorizada
    }
}
