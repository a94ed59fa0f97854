/*
 * Abstract base for explosion data. It holds a quantity, abstract costs and amounts in combined,
 * Mn and Me currency, and four per-date distributions keyed by DateTime. The distributions are
 * created lazily on first access and dropped by ResetDistribuciones, so a read after a reset
 * yields empty dictionaries. Both percentage methods read DistribucionImportes, so the amounts for
 * a date must be filled before either method runs for that date. Both write through
 * PonDistribucion, which replaces any earlier value for the same date.
 */
using System;
using System.Collections.Generic;
using JalreRex.Commons;
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    public abstract class DatosExplosionBase
    {
        /// <summary>
        /// Precision settings given at construction and exposed to derived classes.
        /// </summary>
        protected Opus.BusinessDomain.Propuesta.CalculosDecimalesInfo decInfo;


        public DatosExplosionBase(Opus.BusinessDomain.Propuesta.CalculosDecimalesInfo decInfo)
        {
            this.decInfo = decInfo;
        }

        /// <summary>
        /// These backing fields stay null until their properties are first read, and
        /// ResetDistribuciones sets them back to null.
        /// </summary>
        private Dictionary<DateTime, decimal> distribucionCantidades;
        private Dictionary<DateTime, decimal> distribucionImportes;
        private Dictionary<DateTime, decimal> distribucionPorcentajes;
        private Dictionary<DateTime, decimal> distribucionPorcentajesATotal;

        public decimal Cantidad { get; set; }

        public abstract decimal CantidadSinRendimiento { get; set; }

        public abstract decimal CostoUnitario { get; }
        public abstract decimal CostoUnitarioMn { get; }
        public abstract decimal CostoUnitarioMe { get; }

        /// <summary>
        /// Este importe es el producto de multiplicar la CantidadDeEstimacion
        /// ligada al rendimiento de la actividad por el CostoUnitario, de
        /// esta manera este importe es igual a TODO lo que se va a estimar
        /// de una actividad.
        /// </summary>
        public abstract decimal Importe { get; }
        public abstract decimal ImporteMn { get; }
        public abstract decimal ImporteMe { get; }

        /// <summary>
        /// El importe de la Cantidad Física que es la cantidad unitaria 
        /// * cantidad sin rendimiento * precio unitario
        /// </summary>
        public abstract decimal ImporteSinRendimiento { get; }

        /// <summary>
        /// Per-date quantities. The getter creates an empty dictionary on first use, so callers
        /// never receive null.
        /// </summary>
        internal Dictionary<DateTime, decimal> DistribucionCantidades
        {
            get
            {
                if (distribucionCantidades == null)
                    distribucionCantidades = new Dictionary<DateTime, decimal>();

                return distribucionCantidades;
            }
        }

        /// <summary>
        /// Per-date amounts. These are the numerators both percentage methods divide, so a date
        /// must be present here before its percentages are computed.
        /// </summary>
        internal Dictionary<DateTime, decimal> DistribucionImportes
        {
            get
            {
                if (distribucionImportes == null)
                    distribucionImportes = new Dictionary<DateTime, decimal>();

                return distribucionImportes;
            }
        }

        /// <summary>
        /// Per-date share of this item's own amount, stored as a fraction (0.25, not 25) by
        /// PonDistribucionPorcentajes.
        /// </summary>
        internal Dictionary<DateTime, decimal> DistribucionPorcentajes
        {
            get
            {
                if (distribucionPorcentajes == null)
                    distribucionPorcentajes = new Dictionary<DateTime, decimal>();

                return distribucionPorcentajes;
            }
        }

        /// <summary>
        /// Per-date share of the whole programmed direct cost, stored as a fraction by
        /// PonDistribucionPorcentajesATotal.
        /// </summary>
        internal Dictionary<DateTime, decimal> DistribucionPorcentajesATotal
        {
            get
            {
                if (distribucionPorcentajesATotal == null)
                    distribucionPorcentajesATotal = new Dictionary<DateTime, decimal>();

                return distribucionPorcentajesATotal;
            }
        }

        public abstract List<DetalleExplosionRecurso> DetallesExplosionables { get; }

        #region Metodos Protected internal para el DatosDeExplosion

        /// <summary>
        /// Divides the date's amount by this item's own total in the chosen currency. For example,
        /// 250 on a date against an Importe of 1000 under Combinada stores 0.25.
        /// </summary>
        protected internal void PonDistribucionPorcentajes(DateTime fecha, TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            // Stays 0 for any currency value the switch does not match, which makes the stored
            // result 0.
            decimal importeAlQueSeDividirán = 0;

            switch (tipoDeMoneda)
            {
                case TipoDeMonedaImportesProgramas.Combinada:
                    importeAlQueSeDividirán = Importe;
                    break;
                case TipoDeMonedaImportesProgramas.Nacional:
                    importeAlQueSeDividirán = ImporteMn;
                    break;
                case TipoDeMonedaImportesProgramas.Extranjera:
                    importeAlQueSeDividirán = ImporteMe;
                    break;
            }

            // The zero check avoids DivideByZeroException and also skips the DistribucionImportes
            // lookup. A date absent from that dictionary therefore throws KeyNotFoundException
            // only when the divisor is non-zero.
            decimal porcentaje = importeAlQueSeDividirán != 0
                                   ? DistribucionImportes[fecha]/importeAlQueSeDividirán
                                   : 0.0m;
            PonDistribucion(DistribucionPorcentajes,fecha,porcentaje);
        }

        /// <summary>
        /// Works like PonDistribucionPorcentajes but divides by a caller-supplied grand total for
        /// the chosen currency; for example, 250 against a combined total of 10000 stores 0.025.
        /// </summary>
        protected internal void PonDistribucionPorcentajesATotal(DateTime fecha,
            decimal totalCostoDirectoProgramado,
            decimal totalCostoDirectoProgramadoMn,
            decimal totalCostoDirectoProgramadoMe,
            TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            decimal importeAlQueSeDividirán = 0;

            switch (tipoDeMoneda)
            {
                case TipoDeMonedaImportesProgramas.Combinada:
                    importeAlQueSeDividirán = totalCostoDirectoProgramado;
                    break;
                case TipoDeMonedaImportesProgramas.Nacional:
                    importeAlQueSeDividirán = totalCostoDirectoProgramadoMn;
                    break;
                case TipoDeMonedaImportesProgramas.Extranjera:
                    importeAlQueSeDividirán = totalCostoDirectoProgramadoMe;
                    break;
            }

            // A zero total stores 0 without reading DistribucionImportes.
            decimal porcentaje = importeAlQueSeDividirán != 0
                                   ? DistribucionImportes[fecha]/importeAlQueSeDividirán
                                   : 0.0m;


            PonDistribucion(DistribucionPorcentajesATotal,fecha,porcentaje);
        }

        #endregion

        #region Metodo de Utileria

        /// <summary>
        /// Inserts or overwrites, so a second call for the same date replaces the value instead of
        /// throwing on a duplicate key.
        /// </summary>
        protected void PonDistribucion(IDictionary<DateTime, decimal> distribucion,
                                        DateTime fecha, decimal valor)
        {
            if (distribucion.ContainsKey(fecha))
                distribucion[fecha] = valor;
            else
                distribucion.Add(fecha, valor);
        }

        /// <summary>
        /// Drops all four distributions, so the next read of each property returns a new empty
        /// dictionary; derived classes may override it.
        /// </summary>
        protected internal virtual void ResetDistribuciones()
        {
            distribucionCantidades = null;
            distribucionImportes = null;
            distribucionPorcentajes = null;
            distribucionPorcentajesATotal = null;
        }

        #endregion Metodo de Utileria
    }
}
