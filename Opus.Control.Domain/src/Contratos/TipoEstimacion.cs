/*
 * Lists estimate kinds with localized conversion and Description text for the accented display
 * names.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoEstimacion
    {
        Normal,
        Finiquito,
        [Description("Cancelación")]
        Cancelacion,
        /// <summary>
        /// SinContrato is set to 4, so 3 has no member and a cast of 3 gives an unnamed value.
        /// </summary>
        [Description("Sin contrato")]
        SinContrato = 4
    }
}
