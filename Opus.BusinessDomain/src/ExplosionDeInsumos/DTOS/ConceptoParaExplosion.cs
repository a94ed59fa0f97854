/*
 * Concept-level carrier for the input explosion. On top of the shared base, it holds the budgeted
 * quantity and derives totals by multiplying it by the base's unit cost or unit price in the
 * general, national and foreign currency. Every total reads the decimal settings in DecInfo, so
 * DecInfo must be set before any total or CostoDirectoAjuste is read; otherwise a
 * NullReferenceException is thrown. Amounts per kind and the exploded detail lists come from the
 * base's DetallesExplosionables, and the concept converts implicitly to the budget row it came
 * from.
 */
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Opus.BusinessDomain.ExplosionDeInsumos.DTOS
{
    /// <summary>
    /// Objeto auxiliar para la explosión de recursos de un concepto
    /// </summary>
    public class ConceptoParaExplosion
        : ConceptoParaExplosionBase<DetalleExplosionConcepto>,IConceptoExplosionable 
        
    {
        public decimal Cantidad { get; set; }

        /// <summary>
        /// El total de costo directo del concepto
        /// </summary>
        public decimal TotalCostoDirecto
        {
            get
            {
                if (DecInfo == null)
                {
                    throw new NullReferenceException("Debe establecer la información de decimales en ActividadParaExplosión");
                }

                // The quantity is brought to the budget-quantity decimals and the base cost to the
                // cost decimals before multiplying, and the product is brought to the cost
                // decimals again. For example, with two decimals each, 1.5 times 10.25 gives
                // 15.375 before that last step.
                return (Cantidad.Precision((int)DecInfo.CantidadesEnPresupuesto) * CostoBase.Precision((int)DecInfo.Costos)).Precision((int)DecInfo.Costos);
            }
        }

        public decimal TotalCostoDirectoMn
        {
            get
            {
                if (DecInfo == null)
                {
                    throw new NullReferenceException("Debe establecer la información de decimales en ActividadParaExplosión");
                }

                // Same steps, using the national-currency base cost; the foreign total uses
                // CostoBaseMe.
                return (Cantidad.Precision((int)DecInfo.CantidadesEnPresupuesto) * CostoBaseMn.Precision((int)DecInfo.Costos)).Precision((int)DecInfo.Costos);
            }
        }

        public decimal TotalCostoDirectoMe
        {
            get
            {
                if (DecInfo == null)
                {
                    throw new NullReferenceException("Debe establecer la información de decimales en ActividadParaExplosión");
                }

                return (Cantidad.Precision((int)DecInfo.CantidadesEnPresupuesto) * CostoBaseMe.Precision((int)DecInfo.Costos)).Precision((int)DecInfo.Costos);
            }
        }

        public decimal TotalPrecioUnitario
        {
            get
            {
                if (DecInfo == null)
                {
                    throw new NullReferenceException("Debe establecer la información de decimales en ActividadParaExplosión");
                }

                // Same steps as the cost totals, with the unit price as the per-unit figure.
                return (Cantidad.Precision((int)DecInfo.CantidadesEnPresupuesto) * PrecioUnitario.Precision((int)DecInfo.Costos)).Precision((int)DecInfo.Costos);
            }
        }

        public decimal TotalPrecioUnitarioMn
        {
            get
            {
                if (DecInfo == null)
                {
                    throw new NullReferenceException("Debe establecer la información de decimales en ActividadParaExplosión");
                }

                return (Cantidad.Precision((int)DecInfo.CantidadesEnPresupuesto) * PrecioUnitarioMonedaNacional.Precision((int)DecInfo.Costos)).Precision((int)DecInfo.Costos);
            }
        }

        public decimal TotalPrecioUnitarioMe
        {
            get
            {
                if (DecInfo == null)
                {
                    throw new NullReferenceException("Debe establecer la información de decimales en ActividadParaExplosión");
                }

                return (Cantidad.Precision((int)DecInfo.CantidadesEnPresupuesto) * PrecioUnitarioMonedaExtranjera.Precision((int)DecInfo.Costos)).Precision((int)DecInfo.Costos);
            }
        }

        /// <summary>
        /// El costo usado para las aplicaciones de ajustes (Usa el total de costo directo)
        /// </summary>
        public override decimal CostoDirectoAjuste
        {
            get
            {
                // Adjustments use the whole direct-cost total rather than the unit cost, so
                // reading this also needs DecInfo.
                return TotalCostoDirecto;
            }
        }
    
        #region Explosión por presupuesto
        /// <summary>
        /// The budget row the concept was read from, when it was.
        /// </summary>
        public Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto Renglon { get; set; }

        public static implicit operator Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto(ConceptoParaExplosion concepto)
        {
            // A null concept, or one whose Renglon was never set, converts to null.
            return concepto == null ? null : concepto.Renglon;
        }

        /// <summary>
        /// Amounts of the concept's explosion by kind.
        /// </summary>
        public decimal MontoMO
        {
            // Sums over every exploded detail; an empty list gives zero, and reading it creates
            // the list if needed.
            get { return DetallesExplosionables.Sum(d => d.MontoMO); }
        }

        public decimal MontoPU
        {
            get { return DetallesExplosionables.Sum(d => d.MontoPU); }
        }

        public decimal MontoEQ
        {
            get { return DetallesExplosionables.Sum(d => d.MontoEQ); }
        }

        /// <summary>
        /// The concept's exploded details, and the resource breakdown of each, marked with the
        /// row that holds the concept.
        /// </summary>
        public List<DetalleExplosionConcepto> DCCExplotado
        {
            get { return DetallesExplosionables; }
        }

        public IList<DetalleExplosionRecurso> DCRExplotado
        {
            get
            {
                // Builds a new list on each read and skips details with no resource explosion, so
                // changing the returned list does not change the concept.
                var recursos = DetallesExplosionables.Where(d => d.ExplosionRecurso != null).Select(d => d.ExplosionRecurso).ToList();
                // Stamps the current IdRenglonPadre on each resource detail at read time, so the
                // detail objects themselves change and IdRenglonPadre must be set first.
                recursos.ForEach(r => r.IdRenglonPadre = IdRenglonPadre);
                return recursos;
            }
        }
        #endregion
}
}
