/*
 * Generic contract for an exploded concept. Its detail type must derive from DetalleExplosionBase
 * and implement IDetalleExplosionableConcepto of itself, so each detail refers back to a concept
 * with the same detail type. It groups identity, row kind, key, origin, base costs and unit
 * prices.
 */
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.ExplosionDeInsumos.Interfaces
{
    /// <summary>
    /// Representa un concepto que sé explosiona
    /// </summary>
    public interface IConceptoExplosionableBase<TDetalleExplosionableConcepto> : 
        IEntidadConExplosionAjustable<TDetalleExplosionableConcepto>
        where TDetalleExplosionableConcepto : DetalleExplosionBase, IDetalleExplosionableConcepto<TDetalleExplosionableConcepto>
    {
        /// <summary>
        /// Settable, like DecInfo and the two currency-split unit prices; every other member here
        /// is read-only.
        /// </summary>
        IPresupuestoExplosionableBase Presupuesto { get; set; }

        CalculosDecimalesInfo DecInfo { get; set; }

        int Oid { get; }

        int ConceptoOid { get; }

        TipoDeRenglonPresupuesto Tipo { get; }

        string ClaveDeRenglon { get; }

        OrigenRenglon Origen { get; }

        decimal CostoBase { get; }

        decimal CostoBaseMn { get; }

        decimal CostoBaseMe { get; }

        decimal PrecioUnitario { get; }

        decimal PrecioUnitarioMonedaNacional { get; set; }

        decimal PrecioUnitarioMonedaExtranjera { get; set; }
    }
}
