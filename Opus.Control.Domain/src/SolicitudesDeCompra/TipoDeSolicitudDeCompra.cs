/*
 * Lists purchase-request origins numbered 0 to 5. The first four match TipoDeRequisicion, but
 * Administrable is 4 and Anticipo is 5, unlike there.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.SolicitudesDeCompra
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeSolicitudDeCompra
    {
        OrdenDeTrabajo = 0,
        SinReferencia,
        Contrato,
        Aditivas,
        Administrable,
        Anticipo
    }
}
