/*
 * Tracks a work order's state: Abierta (0, the default), Requisitada or Cancelada.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.OrdenesDeTrabajo
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstadoOrdenDeTrabajo
    {
        Abierta, Requisitada, Cancelada
    }
}
