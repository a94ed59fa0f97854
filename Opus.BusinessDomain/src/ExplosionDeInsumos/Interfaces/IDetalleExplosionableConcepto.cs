/*
 * Links a detail line to its owning concept and to a resource explosion; the self-referencing
 * constraint makes the concept's detail type match this one.
 */
namespace Opus.BusinessDomain.ExplosionDeInsumos.Interfaces
{
    public interface IDetalleExplosionableConcepto<TDetalleExplosionableConcepto>
            where TDetalleExplosionableConcepto : DetalleExplosionBase, IDetalleExplosionableConcepto<TDetalleExplosionableConcepto>
    {
        IConceptoExplosionableBase<TDetalleExplosionableConcepto>ConceptoExplosionable { get; set; }

        DetalleExplosionRecurso ExplosionRecurso { get; set; }

        decimal? CantidadUnitaria { get; set; }
    }
}
