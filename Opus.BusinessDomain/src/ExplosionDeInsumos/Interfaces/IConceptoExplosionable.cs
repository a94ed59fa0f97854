/*
 * Concept contract for the explosion that fixes the detail type to DetalleExplosionConcepto and
 * adds the quantity and direct-cost totals in plain, Mn and Me variants.
 */
using Opus.BusinessDomain.Presupuesto;

namespace Opus.BusinessDomain.ExplosionDeInsumos.Interfaces
{
    /// <summary>
    /// Representa un concepto que sé explosiona
    /// </summary>
    public interface IConceptoExplosionable : IConceptoExplosionableBase<DetalleExplosionConcepto>, IEntidadConExplosionAjustable<DetalleExplosionConcepto>
    {
        decimal Cantidad { get; }

        decimal TotalCostoDirecto { get; }

        decimal TotalCostoDirectoMn { get; }

        decimal TotalCostoDirectoMe { get; }
    }
}
