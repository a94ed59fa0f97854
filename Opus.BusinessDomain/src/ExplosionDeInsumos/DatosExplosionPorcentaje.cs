/*
 * Explosion data for a percentage resource, whose unit cost is not its own but the sum of the
 * amounts of the base lines it applies to. Costs and amounts are derived from those base lines
 * each time they are read. A cost distribution by date is kept alongside the base class's quantity
 * and amount distributions. Rounding goes to decInfo.Costos decimals; when AplicarAjustepp5147 is
 * off, the sums use the default banker's rounding instead of away-from-zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opus.BusinessDomain.Propuesta;
namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    internal class  DatosExplosionPorcentaje
        : DatosExplosionBase
    {
        #region Atributos
        private List<DetalleExplosionRecurso> detallesExplosionables;
        private Dictionary<DateTime, decimal> distribucionCostos;
        #endregion Atributos

        #region Constructors
        public DatosExplosionPorcentaje(CalculosDecimalesInfo decInfo)
            : base(decInfo)
        {
            this.decInfo = decInfo;
        }
        #endregion Constructors

        #region Propiedades
        /// <summary>
        /// The quantity before yield is backed out as the amount before yield divided by the unit
        /// cost, then rounded to two decimals. A zero cost gives zero instead of dividing. The
        /// property cannot be set.
        /// </summary>
        public override decimal CantidadSinRendimiento
        {
            get
            {
                if (CostoUnitario == 0.0m)
                {
                    return 0.0m;
                }
                return Math.Round((ImporteSinRendimiento / CostoUnitario), 2, MidpointRounding.AwayFromZero);
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Each base line is rounded before summing. Example at two decimals: the lines (1 × 2.345)
        /// and (1 × 1) give 2.35 + 1 = 3.35 with the flag on. Without it the first line rounds to
        /// even, giving 2.34 + 1 = 3.34.
        /// </summary>
        public override decimal CostoUnitario
        {
            get
            {
                if(decInfo.AplicarAjustepp5147)
                    return DetallesExplosionables.Sum(d => Math.Round(d.Cantidad * d.CostoUnitario, (int)decInfo.Costos,MidpointRounding.AwayFromZero));
                else
                        return DetallesExplosionables.Sum(d => Math.Round(d.Cantidad * d.CostoUnitario, (int)decInfo.Costos));
            }
        }

        public override decimal CostoUnitarioMn
        {
            get
            {
                if(decInfo.AplicarAjustepp5147)
                    return DetallesExplosionables.Sum(d => Math.Round(d.Cantidad * d.CostoUnitarioMn, (int)decInfo.Costos, MidpointRounding.AwayFromZero));
                else
                    return DetallesExplosionables.Sum(d => Math.Round(d.Cantidad * d.CostoUnitarioMn, (int)decInfo.Costos));
            }
        }

        public override decimal CostoUnitarioMe
        {
            get
            {
                if(decInfo.AplicarAjustepp5147)
                    return DetallesExplosionables.Sum(d => Math.Round(d.Cantidad * d.CostoUnitarioMe, (int)decInfo.Costos,MidpointRounding.AwayFromZero));
                else
                        return DetallesExplosionables.Sum(d => Math.Round(d.Cantidad * d.CostoUnitarioMe, (int)decInfo.Costos));
            }
        }

        /// <summary>
        /// Multiplies the quantity by the summed cost and then rounds. The Mn and Me versions do
        /// the same with their own sums.
        /// </summary>
        public override decimal Importe
        {
            get
            {
                if(decInfo.AplicarAjustepp5147)
                    return Math.Round(this.Cantidad * this.CostoUnitario, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
                else
                        return Math.Round(this.Cantidad * this.CostoUnitario, (int)decInfo.Costos);
            }
        }

        public override decimal ImporteMn
        {
            get
            {
                if(decInfo.AplicarAjustepp5147)
                    return Math.Round(this.Cantidad * this.CostoUnitarioMn, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
                else
                        return Math.Round(this.Cantidad * this.CostoUnitarioMn, (int)decInfo.Costos);
            }
        }

        public override decimal ImporteMe
        {
            get
            {
                if(decInfo.AplicarAjustepp5147)
                    return Math.Round(this.Cantidad * this.CostoUnitarioMe, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
                else
                        return Math.Round(this.Cantidad * this.CostoUnitarioMe, (int)decInfo.Costos);
            }
        }

        /// <summary>
        /// Rounds each base line's yield-free amount and sums them. It then scales the sum by this
        /// line's quantity and rounds again, always away from zero whatever the flag.
        /// </summary>
        public override decimal ImporteSinRendimiento
        {
            get
            {
                return Math.Round((this.Cantidad * DetallesExplosionables
                        .Sum(d => Math.Round(d.CantidadSinRendimiento * d.CostoUnitario, (int)decInfo.Costos,MidpointRounding.AwayFromZero))), (int)decInfo.Costos,MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Lazily created. The base lines live only here and are reached through
        /// DetalleExplosionBase.DetallesExplosionables.
        /// </summary>
        public override List<DetalleExplosionRecurso> DetallesExplosionables
        {
            get
            {
                if (detallesExplosionables == null)
                {
                    detallesExplosionables = new List<DetalleExplosionRecurso>();
                }
                return detallesExplosionables;
            }
        }

        /// <summary>
        /// Cost per date, kept only for percentage resources; created on first read.
        /// </summary>
        internal Dictionary<DateTime, decimal> DistribucionCostos
        {
            get
            {
                if (distribucionCostos == null)
                {
                    distribucionCostos = new Dictionary<DateTime, decimal>();
                }
                return distribucionCostos;
            }
        }
        #endregion Propiedades

        #region Metodos Publicos

        /// <summary>
        /// Records the given cost and amount under the date, together with the line's present
        /// Cantidad as that date's quantity, so Cantidad must be final before distributing.
        /// </summary>
        public void PonDistribucionImporte(DateTime fecha, decimal costo, decimal importe, TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
             PonDistribucion(DistribucionCostos, fecha, costo);
             PonDistribucion(DistribucionImportes, fecha, importe);
             PonDistribucion(DistribucionCantidades, fecha, Cantidad);
        }
        
        #endregion

        #region Metodos Internos
        /// <summary>
        /// Resets the base distributions and drops the cost map; the next read of
        /// DistribucionCostos starts an empty one.
        /// </summary>
        protected internal override void ResetDistribuciones()
        {
            base.ResetDistribuciones();
            distribucionCostos = null;
        }
        #endregion Metodos Internos
    }
}
