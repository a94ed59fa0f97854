/*
 * Represents a work-front tree node whose unit, quantities and amounts come from an attached
 * planning task. While a Tarea is attached, each amount getter recomputes its value from the task
 * and caches it in a backing field. With no task, the getter returns whatever was cached or set
 * last. Amounts without a backing field fall back to an empty string or zero when no task is
 * attached.
 */
using JalreRex.Commons.Data.Programacion;
using JalreRex.Domain;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Domain.EstructuraDeFrentes
{
    public class Frente : Entity, ITreeEntity
    {
        /// <summary>
        /// These backing fields keep the last computed or assigned amount, so the getters below
        /// still return a value after the task is removed.
        /// </summary>
        private decimal importeTotal;
        private decimal importeAvanzado;
        private decimal importeContratado;
        private decimal importeAvanzadoACostoUnitario;
        private decimal porcentajeAvance;

        public Frente()
        {

        }

        public virtual Tarea Tarea { get; set; }
        public virtual string Unidad
        {
            get
            {
                if (Tarea != null)
                {
                    return Tarea.ClaveUnidad;
                }

                return string.Empty;
            }
        }
        public virtual decimal CostoUnitario
        {
            get
            {
                if (Tarea != null)
                {
                    return Tarea.CostoPlaneacion;
                }

                return decimal.Zero;
            }
        }
        public virtual decimal Cantidad
        {
            get
            {
                if (Tarea != null)
                {
                    return Tarea.Cantidad;
                }

                return decimal.Zero;
            }

        }
        public virtual decimal ImporteTotal
        {
            get
            {
                if (Tarea != null)
                {
                    // Assigning ImporteTotal while a task is attached has no lasting effect,
                    // because the next read overwrites it with Tarea.Total.
                    importeTotal = Tarea.Total;
                }
                return importeTotal;
            }
            set
            {
                importeTotal = value;
            }
        }
        public virtual decimal Avanzado
        {
            get
            {
                if (Tarea != null)
                {
                    return Tarea.Avanzado;
                }

                return decimal.Zero;
            }
        }
        public virtual decimal ImporteAvanzado
        {
            get
            {
                if (Tarea != null)
                {
                    // This amount prices the advance at the contracted cost, whereas
                    // ImporteAvanzadoACostoUnitario prices it at the planning cost.
                    importeAvanzado = Tarea.Avanzado * Tarea.CostoContratado;
                }
                return importeAvanzado;

            }
            set
            {
                importeAvanzado = value;
            }
        }
        public virtual decimal ImporteContratado
        {
            get
            {
                if (Tarea != null)
                {
                    importeContratado = Tarea.MontoContratado;
                }
                return importeContratado;
            }
            set
            {
                importeContratado = value;
            }
        }
        public virtual decimal ImporteAvanzadoACostoUnitario
        {
            get
            {
                if (Tarea != null)
                {
                    // For example, an advance of 30 at a planning cost of 10 gives 300.
                    importeAvanzadoACostoUnitario = Avanzado * CostoUnitario;
                }
                return importeAvanzadoACostoUnitario;
            }
            set
            {
                importeAvanzadoACostoUnitario = value;
            }
        }
        public virtual decimal PorcentajeAvance
        {
            get
            {
                if (Tarea != null)
                {
                    // The result is a fraction, not a percentage: 300 advanced of a 1200 total
                    // gives 0.25. A zero total gives zero instead of dividing by zero.
                    porcentajeAvance = ImporteTotal != 0 ? ((ImporteAvanzadoACostoUnitario) / ImporteTotal) : decimal.Zero;
                }
                return porcentajeAvance;
            }
            set
            {
                porcentajeAvance = value;
            }
        }
        public virtual string InformacionAdicional
        {
            get
            {
                if (Tarea != null)
                {
                    return Tarea.Comentarios;
                }
                return string.Empty;
            }
        }

        #region ITreeEntity Members

        public virtual int Nivel { get; set; }

        public virtual int LeftIndex { get; set; }

        public virtual int RightIndex { get; set; }

        public virtual TipoRenglon Tipo { get; set; }

        public virtual ITreeEntity Padre { get; set; }
        public virtual int PadreId
        {
            // Returns -1 when there is no parent; any value assigned is discarded.
            get { return Padre != null ? Padre.Id : -1; }
            set { }
        }
        public virtual string WorkBreakdownStructure { get; set; }
        #endregion
    }
}
