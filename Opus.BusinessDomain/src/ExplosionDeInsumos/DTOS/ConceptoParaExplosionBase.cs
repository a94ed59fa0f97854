/*
 * Shared state for concepts and activities being exploded: identity, row data, base costs and unit
 * prices in three currencies, the decimal settings and a lazily created list of explodable
 * details. Subclasses read the list and supply CostoDirectoAjuste. The adjustment interface can
 * narrow and reorder the list through an explicitly implemented method.
 */
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.BusinessDomain.ExplosionDeInsumos.DTOS
{
    /// <summary>
    /// Objeto auxiliar para la explosión de recursos de un concepto
    /// </summary>
    public abstract class ConceptoParaExplosionBase<TDetalleExplosionableConcepto>
        : IConceptoExplosionableBase<TDetalleExplosionableConcepto>,
          IEntidadConExplosionAjustable<TDetalleExplosionableConcepto>
        where TDetalleExplosionableConcepto : DetalleExplosionBase,
            IDetalleExplosionableConcepto<TDetalleExplosionableConcepto>
    {
        public IPresupuestoExplosionableBase Presupuesto { get; set; }
        public CalculosDecimalesInfo DecInfo { get; set; }
        public int Oid { get; set; }
        public int ConceptoOid { get; set; }
        public TipoDeRenglonPresupuesto Tipo { get; set; }
        public string ClaveDeRenglon { get; set; }
        public OrigenRenglon Origen { get; set; }
        public decimal CostoBase { get;  set; }
        public decimal CostoBaseMn { get; set; }
        public decimal CostoBaseMe { get; set; }
        public decimal PrecioUnitario { get; set; }
        public decimal PrecioUnitarioMonedaNacional { get; set; }
        public decimal PrecioUnitarioMonedaExtranjera { get; set; }

        //
        // Los detalles explosionables
        //
        private List<TDetalleExplosionableConcepto> detallesExplosionables;

        public List<TDetalleExplosionableConcepto> DetallesExplosionables
        {
            get
            {
                // Created on first read, so the getter never returns null and later reads return
                // the same list instance until it is filtered.
                if (detallesExplosionables == null)
                {
                    detallesExplosionables = new List<TDetalleExplosionableConcepto>();
                }

                return detallesExplosionables;
            }
        }

        public abstract decimal CostoDirectoAjuste { get; }

        /// <summary>
        /// Explicit implementation, so it is reachable only through an
        /// IEntidadConExplosionAjustable reference. If the list was never read it stays null and
        /// nothing happens; otherwise tipos must not be null.
        /// </summary>
        void IEntidadConExplosionAjustable<TDetalleExplosionableConcepto>
            .OrdenaYFiltraDetallesExplosionables(HashSet<TipoDeRecurso> tipos, bool ordenar)
        {
            if (detallesExplosionables != null)
            {
                var query = detallesExplosionables.Where(d => tipos.Contains(d.RecursoExplosionable.TipoDeNaturaleza));

                if (ordenar)
                {
                    // Groups by resource nature in the enum's order, then by key within each
                    // nature.
                    query = query.OrderBy(d => d.RecursoExplosionable.TipoDeNaturaleza)
                               .ThenBy(d => d.RecursoExplosionable.Clave);
                }

                // Replaces the field with a new list, so a list obtained earlier from
                // DetallesExplosionables keeps the unfiltered details.
                detallesExplosionables = query.ToList();
            }
        }
    
        /// <summary>
        /// The row that holds this concept or activity, and its VAT chapter amount.
        /// </summary>
        public int IdRenglonPadre { get; set; }

        public decimal CapituloIVA { get; set; }
}
}
