/*
 * Lists requisition origins numbered 0 to 8, with OrdenDeTrabajo fixed at 0.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Requisiciones
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeRequisicion 
    {
        /// <summary>
        /// Suministro is 4 and Administrables is 5, which differs from TipoDeSolicitudDeCompra.
        /// </summary>
        OrdenDeTrabajo = 0, SinReferencia, Contrato, Aditivas, Suministro, Administrables, Anticipo, OrdenDeCambio, SobreEscalacion
    }
}
