/*
 * Holds the payment state of a payable item, from Pendiente (0) through ParcialmentePagado and
 * Pagado to Cancelado (3), with localized conversion.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Comunes
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstatusPago
    {
        Pendiente,
        ParcialmentePagado,
        Pagado,
        Cancelado
    }
}
