/*
 * Lists what a payment applies to, from General (0) to Suministro (7), converted through
 * LocalizedEnumConverter.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoPago
    {
        General,
        Estimacion,
        Anticipo,
        Contrato,
        CancelacionAnticipo,
        DevolucionFondoGarantia,
        AvanceSinContrato,
        Suministro
    }
}
