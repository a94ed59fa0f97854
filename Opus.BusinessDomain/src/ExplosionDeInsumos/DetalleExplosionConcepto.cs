/*
 * Explosion line of a resource inside a concept. It reaches its budget through the concept it
 * belongs to, keeps the resource quantity per unit of concept, and derives the yield from that
 * quantity.
 */
using System;
using Jalrerex.Commons.Data.Atributos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;

namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    public class DetalleExplosionConcepto
        : DetalleExplosionBase, IDetalleExplosionableConcepto<DetalleExplosionConcepto>
    {
        #region Atributos
        public DetalleExplosionConcepto()
        {
        }
        #endregion Atributos

        /// <summary>
        /// ConceptoParaExplosion and Concepto below are casts of this value, null when it is the
        /// other type.
        /// </summary>
        [Reportable(false)]
        public IConceptoExplosionableBase<DetalleExplosionConcepto> ConceptoExplosionable { get; set; }
        [Reportable(false)]
        public ConceptoParaExplosion ConceptoParaExplosion
        {
            get
            {
                return ConceptoExplosionable as ConceptoParaExplosion;
            }
        }

        public RenglonDePresupuesto Concepto
        {
            get
            {
                return ConceptoExplosionable as RenglonDePresupuesto;
            }
        }

        /// <summary>
        /// Read through the concept, which must be set; setting throws, because the budget comes
        /// only from the concept.
        /// </summary>
        public override IPresupuestoExplosionableBase Presupuesto
        {
            get
            {
                return this.ConceptoExplosionable.Presupuesto;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        [Reportable(false)]
        public DetalleExplosionRecurso ExplosionRecurso { get; set; }

        [Reportable(false)]
        public virtual decimal? CantidadUnitaria { get; set; }

        /// <summary>
        /// The yield is the inverse of the unit quantity, rounded to DecInfo.CantidadesEnMatrices
        /// decimals, so 0.25 gives 4. A null or zero quantity gives null instead of dividing.
        /// </summary>
        public virtual decimal? Rendimiento
        {
            get
            {
                if (this.CantidadUnitaria == null ||
                    this.CantidadUnitaria == 0.0m)
                    return null;
                return Math.Round(1.0m / this.CantidadUnitaria.Value, (int)DecInfo.CantidadesEnMatrices, MidpointRounding.AwayFromZero);
            }
        }
    }
}
