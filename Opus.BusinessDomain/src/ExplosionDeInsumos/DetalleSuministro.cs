/*
 * Supply line that adds scheduling to an explosion line: dates, working and calendar days, and
 * per-date distributions of quantity, amount and percentages, plus cost for percentage resources.
 * The dictionaries live in the line's calculator, so each Pon method checks the resource kind and
 * casts to the matching calculator before recording. AcumulaMontosSuministros merges another line
 * of the same resource by quantity, volume, stored amounts and distributions. Period counts and
 * amounts by kind are read from these for reporting.
 */
using System;
using System.Collections.Generic;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Data.Programacion;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;


namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    public abstract class DetalleSuministro
        : DetalleExplosionBase, IProgramableReportable
    {
        #region Propiedades
        public virtual System.DateTime FechaInicio { get; set; }
        public virtual System.DateTime FechaFin { get; set; }
        public virtual decimal DiasTrabajables { get; set; }
        public virtual decimal DiasCalendario { get; set; }
        [Reportable(false)]
        public virtual double Esfuerzo { get; set; }
        [Reportable(false)]
        public virtual bool EstaProgramada { get; set; }

        [Reportable(false)]
        public IDictionary<DateTime, decimal> DistribucionCantidades { get { return DatosExplosion.DistribucionCantidades; } }
        /// <summary>
        /// Throws for an ordinary resource. Otherwise it returns the percentage calculator's own
        /// map, so writes to it change the line.
        /// </summary>
        [Reportable(false)]
        public Dictionary<DateTime, decimal> DistribucionCostos
        {
            get
            {
                if(!RecursoExplosionable.EsPorcentaje)
                {
                    throw new ArgumentException(@"La Distribucion de costos no aplica para recursos no porcentaje");
                }
                return ((DatosExplosionPorcentaje)this.DatosExplosion).DistribucionCostos;
            }
        }

        [Reportable(false)]
        public IDictionary<DateTime, decimal> DistribucionImportes { get { return DatosExplosion.DistribucionImportes; } }
        [Reportable(false)]
        public IDictionary<DateTime, decimal> DistribucionPorcentajes { get { return DatosExplosion.DistribucionPorcentajes; } }
        [Reportable(false)]
        public IDictionary<DateTime, decimal> DistribucionPorcentajesATotal
        { get { return DatosExplosion.DistribucionPorcentajesATotal; } }

        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribuciones {get;set;}
        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribuciones2 {get;set;}
        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribuciones3 {get;set;}

        /// <summary>
        /// Returns a new empty dictionary on each read, so anything added to it is lost.
        /// </summary>
        [Reportable(false)]
        public IDictionary<DateTime, DateTime> InterrupcionesFechas
        {
            get { return new Dictionary<DateTime, DateTime>(); }
        }
        #endregion Propiedades

        #region Constructors
        protected DetalleSuministro()
        {
        }
        #endregion Constructors

        #region Metodos públicos
        /// <summary>
        /// Adds another line's distributions into this one, date by date. Ordinary resources add
        /// quantities, percentage resources costs, and both their amounts. Both lines must have the same
        /// kind, or the casts in the distribution getters fail.
        /// </summary>
        public void AcumulaDistribuciones(DetalleSuministro sc)
        {
            if (!sc.RecursoExplosionable.EsPorcentaje)
            {
                foreach (var d in sc.DistribucionCantidades)
                {
                    this.AcumulaDistribucion(this.DistribucionCantidades, d.Key, d.Value);
                }
            }
            else
            {
                foreach (var d in sc.DistribucionCostos)
                {
                    this.AcumulaDistribucion(this.DistribucionCostos, d.Key, d.Value);
                }
            }
            foreach (var d in sc.DistribucionImportes)
            {
                this.AcumulaDistribucion(this.DistribucionImportes, d.Key, d.Value);
            }
        }

        /// <summary>
        /// A date not yet present takes the value; an existing date has the value added to it.
        /// </summary>
        private void AcumulaDistribucion(IDictionary<DateTime, decimal> distribucion, DateTime fecha, decimal value)
        {
            if (!distribucion.ContainsKey(fecha))
                distribucion.Add(fecha, value);
            else
                distribucion[fecha] += value;
        }

        /// <summary>
        /// Only ordinary resources take dated quantities; percentage resources throw here and use
        /// PonDistribucionImporte instead.
        /// </summary>
        public void PonDistribucionCantidad(DateTime fecha, decimal cantidad, TipoDeMonedaImportesProgramas  tipoDeMoneda)
        {
            if(!this.EsPorcentaje)
                ((DatosExplosionRecurso)this.DatosExplosion).PonDistribucionCantidad(fecha,cantidad, tipoDeMoneda);
            else
                throw new System.InvalidOperationException("No se puede acumular la distribución de cantidades para un recurso porcentaje");
        }

        /// <summary>
        /// The counterpart for percentage resources, which record a cost and an amount per date;
        /// ordinary resources throw.
        /// </summary>
        public void PonDistribucionImporte(DateTime fecha, decimal costo, decimal importe, TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            if(this.EsPorcentaje)
                ((DatosExplosionPorcentaje)this.DatosExplosion).PonDistribucionImporte(fecha,costo,importe, tipoDeMoneda);
            else
                throw new System.InvalidOperationException("No se puede acumular la distribución de importes para un recurso no porcentaje");
        }

        public void PonDistribucionPorcentajes(DateTime fecha, TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            this.DatosExplosion.PonDistribucionPorcentajes(fecha, tipoDeMoneda);
        }

        /// <summary>
        /// Passes the budget's three explosion totals, so the line must have a readable budget.
        /// </summary>
        public void PonDistribucionPorcentajesATotal(DateTime fecha, TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            this.DatosExplosion.PonDistribucionPorcentajesATotal(fecha, this.Presupuesto.ImporteExplosion,
             this.Presupuesto.ImporteExplosionMn, this.Presupuesto.ImporteExplosionMe, tipoDeMoneda);
        }

        /// <summary>
        /// Delegates to the calculator, whose percentage version also drops the cost map.
        /// </summary>
        public void ResetDistribuciones()
        {
            DatosExplosion.ResetDistribuciones();
        }
        #endregion Metodos públicos

        /// <summary>
        /// Both throw when read, so callers must not rely on them.
        /// </summary>
        public bool EstaAvanzada
        {
            get { throw new NotSupportedException(); }
        }

        public DateTime FechaFinAvanzada
        {
            get { throw new NotSupportedException(); }
        }
    
        #region Explosión por presupuesto
        /// <summary>
        /// The summed volume of the supply, its weight per unit of the chosen amounts, and the
        /// number of periods it is spread over.
        /// </summary>
        [Reportable(false)]
        public decimal VolSumiStd { get; set; }

        [Reportable(false)]
        public decimal PsoUntTsStd { get; set; }

        /// <summary>
        /// Counts the dates in the quantity distribution; percentage lines record a quantity for
        /// each date they are given an amount, so their dates count too.
        /// </summary>
        [Reportable(false)]
        public decimal NumRptos
        {
            get { return DistribucionCantidades.Count; }
        }

        /// <summary>
        /// Amounts of the supply by kind, and charged straight (total and foreign currency).
        /// </summary>
        [Reportable(false)]
        public decimal MndSumMO { get { return MontoMO; } }

        [Reportable(false)]
        public decimal MndSumPU { get { return MontoPU; } }

        [Reportable(false)]
        public decimal MndSumEQ { get { return MontoEQ; } }

        /// <summary>
        /// The straight-charged amounts are the line's own combined and foreign amounts, not stored
        /// totals.
        /// </summary>
        [Reportable(false)]
        public decimal MndDirTs { get { return Importe; } }

        [Reportable(false)]
        public decimal MndDirUs { get { return ImporteMe; } }

        /// <summary>
        /// The supply a new summing line is built from.
        /// </summary>
        public DetalleSuministro DetalleBaseConstructor()
        {
            // Returns this same instance, not a copy, so changes made through the result change
            // this line.
            return this;
        }

        /// <summary>
        /// Adds another supply of the same resource: its quantity (and volume), its calculated
        /// amounts and its distributions.
        /// </summary>
        public void AcumulaMontosSuministros(DetalleSuministro suministro)
        {
            // Quantities come first, then the volume. VolSumiStd grows by the other line's
            // quantity only, so it starts from whatever was set on this line. The += on the
            // calculated amounts stores the sums, so later reads return them instead of the line's
            // own figures. Distributions go last, and both lines must be of the same kind.
            AcumulaCantidades(suministro);
            VolSumiStd += suministro.Cantidad;
            ImporteMTsCal += suministro.ImporteMTsCal;
            ImporteUCal += suministro.ImporteUCal;
            AcumulaDistribuciones(suministro);
        }
        #endregion
}
}
