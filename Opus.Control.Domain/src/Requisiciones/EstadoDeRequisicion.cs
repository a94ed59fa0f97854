/*
 * Tracks a requisition's state. Abierta is fixed at 0 and is the default, and Requisitada is 1.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Requisiciones
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstadoDeRequisicion
    {
        Abierta = 0,
        Requisitada,
    }
}
