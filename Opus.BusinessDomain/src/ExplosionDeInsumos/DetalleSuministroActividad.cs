/*
 * Supply detail tied to an explosionable concept. ActividadParaExplosion and Actividad are `as`
 * casts of ConceptoExplosionable, so each returns null when the concept is of another type, and
 * Presupuesto is read from that concept.
 */
using System;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    public class DetalleSuministroActividad : DetalleSuministro, IDetalleExplosionableConcepto<DetalleSuministroActividad>
    {
        public DetalleSuministroActividad()
        {
        }

        [Reportable(false)]
        public IConceptoExplosionableBase<DetalleSuministroActividad> ConceptoExplosionable { get; set; }

        [Reportable(false)]
        public ActividadParaExplosion ActividadParaExplosion
        {
            get { return ConceptoExplosionable as ActividadParaExplosion; }
        }

        public RenglonDePresupuesto Actividad
        {
            get { return ConceptoExplosionable as RenglonDePresupuesto; }
        }

        #region IDetalleExplosionable<DetalleSuministroActividad>

        public override IPresupuestoExplosionableBase Presupuesto
        {
            // Throws NullReferenceException if ConceptoExplosionable has not been set.
            get { return ConceptoExplosionable.Presupuesto; }
            set { throw new NotImplementedException(); }
        }

        #endregion

        public DetalleExplosionRecurso ExplosionRecurso { get; set; }

        [Reportable(false)]
        public virtual decimal? CantidadUnitaria { get; set; }

        /// <summary>
        /// Inverse of CantidadUnitaria, rounded half away from zero to DecInfo.CantidadesEnMatrices
        /// places. A null or zero quantity gives null instead of dividing by zero. For example, 0.3
        /// with 4 places gives 3.3333, and 0.25 gives 4.
        /// </summary>
        public virtual decimal? Rendimiento
        {
            get
            {
                return CantidadUnitaria == null || CantidadUnitaria == 0.0m
                    ? null
                    : (decimal?)(Math.Round((1.0m / CantidadUnitaria.Value), DecInfo.CantidadesEnMatrices, MidpointRounding.AwayFromZero));
            }
        }
    }
}
