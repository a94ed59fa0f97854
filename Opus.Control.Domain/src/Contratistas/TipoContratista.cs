/*
 * Lists contractor kinds numbered 0 to 7. SinDefinir is 0, so a new field of this type is
 * undefined until it is set.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratistas
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoContratista
    {
        SinDefinir, Subcontratista, Destajista, Proveedor, ProveedorServicios, Asalariado, Responsable, ContratistaAbastecedor,
        /// <summary>
        /// Abastecedor is an alias of Proveedor (3), so ToString may return either name.
        /// </summary>
        Abastecedor = Proveedor
    }
}
