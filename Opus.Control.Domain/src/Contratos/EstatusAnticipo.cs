/*
 * Tracks an advance's lifecycle. EnEspera is fixed at 0 and is the default, Activo is 1 and Pagado
 * is 2.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstatusAnticipo
    {
        /// <summary>
        /// No ha comenzado a consumirse o no está confirmado.
        /// </summary>
        EnEspera = 0,
        Activo,
        Pagado

    }
}
