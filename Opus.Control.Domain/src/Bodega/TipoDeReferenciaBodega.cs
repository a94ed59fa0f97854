/*
 * Lists the kinds of document a warehouse movement can reference. Compra is fixed at 0 and the
 * rest follow, so Otro is 4.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Bodega
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeReferenciaBodega
    {
        Compra = 0,
        Factura,
        Prefactura,
        /// <summary>
        /// Reciben el embarque de material. Son la base para generar facturas.
        /// </summary>
        Remisión,
        /// <summary>
        /// The member before this one has an accented letter in its identifier, so code that names
        /// it must spell it exactly.
        /// </summary>
        Otro
    }
}
