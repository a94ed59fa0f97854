using JalreRex.Domain;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    /// <summary>
    /// Links a Tarea to a Concepto and derives the task's share of the concept's cost from the
    /// quantity assigned to it. Several values are copied from the concept the first time it is set
    /// or read. A zero field means "no value yet" and makes the getter fall back to the concept.
    /// The Concepto must be set before CantidadConcepto for the cost to be computed when the
    /// quantity is assigned. RedistribuirCantidad moves quantity between the concept's remaining
    /// pool and this task.
    /// </summary>
    public class TareaConcepto : Entity
    {
        private Concepto concepto;
        private Tarea tarea;

        private decimal porcentajeParticipacion;

        /// <summary>
        /// Snapshots of the concept's figures; zero makes the getters read the concept live
        /// instead.
        /// </summary>
        private decimal remanente;
        private decimal totalDistribuido;

        private decimal costoTotal;

        private decimal cantidadConcepto;
        private decimal precioUnitario;
        private string unidadConcepto;
        private decimal totalCostoDirecto;
        private decimal totalPrecioUnitario;

        public TareaConcepto()
        {
        }

        public TareaConcepto(Tarea tarea, Concepto concepto)
        {
            this.concepto = concepto;
            this.tarea = tarea;
        }

        public virtual Tarea Tarea
        {
            get { return tarea; }
            set
            {
                // A tarea can only be assigned when none is held, or cleared to null; replacing
                // one with another requires clearing it first.
                if (tarea == null || value == null)
                {
                    tarea = value;
                }
            }
        }

        public virtual Concepto Concepto
        {
            get { return concepto; }
            set
            {
                // The concept is set only once: later assignments and null are ignored, so the
                // cached figures below stay tied to the first concept.
                if (concepto != null || value == null)
                {
                    return;
                }

                concepto = value;

                // With a zero remaining quantity no snapshot is taken, and Remanente and
                // TotalDistribuido keep reading the concept.
                if (concepto.Remanente != decimal.Zero)
                {
                    remanente = concepto.Remanente;
                    totalDistribuido = concepto.Cantidad - concepto.Remanente;
                }

                precioUnitario = concepto.PrecioUnitario;
                unidadConcepto = concepto.ClaveUnidad;
            }
        }

        public virtual string ClaveConcepto
        {
            get { return concepto.Clave; }
            // The setter writes Clave and leaves the concept's own key untouched.
            set { Clave = value; }
        }

        public virtual string DescripcionConcepto
        {
            get { return concepto.Descripcion; }
            set { Descripcion = value; }
        }

        public virtual decimal CantidadConcepto
        {
            get { return cantidadConcepto; }
            set
            {
                cantidadConcepto = value;
                // Cost is this task's fraction of the concept quantity times the unit price: with
                // a concept quantity of 200, 50 assigned and a price of 10, costoTotal is 50 / 200
                // * 10 = 2.5. Without a concept, a nonzero value keeps the previous costoTotal.
                if (concepto != null && concepto.Cantidad != decimal.Zero && cantidadConcepto != decimal.Zero)
                {
                    costoTotal = CantidadConcepto / concepto.Cantidad * PrecioUnitario;
                }
                else if (cantidadConcepto == decimal.Zero)
                {
                    costoTotal = decimal.Zero;
                }
                // Totals are recomputed on every assignment, including zero, which sets both
                // totals to zero.
                CalculaTotales();
            }
        }

        public virtual decimal PorcentajeParticipacion
        {
            get { return porcentajeParticipacion; }
            set { porcentajeParticipacion = value; }
        }

        public virtual decimal Remanente
        {
            get
            {
                if (remanente != decimal.Zero) return remanente;
                return concepto != null ? concepto.Remanente : decimal.Zero;
            }
            set { remanente = value; }
        }

        public virtual decimal TotalDistribuido
        {
            get
            {
                if (totalDistribuido != decimal.Zero) return totalDistribuido;
                return concepto != null ? concepto.Cantidad - concepto.Remanente : decimal.Zero;
            }
            // Assignments are discarded; the value is always the snapshot or the concept's
            // quantity minus its remaining amount.
            set { }
        }

        public virtual decimal PrecioUnitario
        {
            get
            {
                // The price is taken from the concept on first read and cached; a concept price of
                // zero is fetched again on each read.
                if (precioUnitario != decimal.Zero) return precioUnitario;

                if (concepto == null) return decimal.Zero;
                precioUnitario = concepto.PrecioUnitario;
                return precioUnitario;
            }
            set { }
        }

        public virtual decimal CostoDirecto
        {
            get { return concepto != null ? concepto.CostoDirecto : decimal.Zero; }
            set { }
        }

        public virtual decimal CostoTotal
        {
            get
            {
                // Same formula as the CantidadConcepto setter, cached once it is nonzero; with no
                // quantity or concept it stays zero.
                if (costoTotal != decimal.Zero) return costoTotal;
                if (concepto != null && concepto.Cantidad != decimal.Zero && cantidadConcepto != decimal.Zero)
                {
                    return costoTotal = CantidadConcepto / concepto.Cantidad * PrecioUnitario;
                }
                return decimal.Zero;
            }
            set { }
        }

        public virtual string UnidadConcepto
        {
            get
            {
                if (!string.IsNullOrEmpty(unidadConcepto)) return unidadConcepto;

                if (concepto == null) return string.Empty;
                unidadConcepto = concepto.ClaveUnidad;
                return unidadConcepto;
            }
            set { }
        }

        public virtual decimal TotalPrecioUnitario
        {
            get { return totalPrecioUnitario; }
            set { totalPrecioUnitario = value; }
        }

        public virtual decimal TotalCostoDirecto
        {
            get { return totalCostoDirecto; }
            set { totalCostoDirecto = value; }
        }

        public virtual void CalculaTotales()
        {
            // Totals use the full assigned quantity, unlike costoTotal, which scales by the
            // fraction of the concept quantity.
            TotalPrecioUnitario = CantidadConcepto * PrecioUnitario;
            TotalCostoDirecto = CantidadConcepto * CostoDirecto;
        }

        public virtual bool RedistribuirCantidad(decimal oldValue, decimal cantidad)
        {
            // Only the change is drawn from the concept: moving from 30 to 50 needs 20 remaining,
            // so with 15 left it returns false and nothing changes, while with 25 left the concept
            // keeps 5. Lowering the quantity gives a negative change that returns quantity to the
            // concept. A Concepto must be set.
            var nuevo = cantidad - oldValue;

            if (concepto.Remanente < nuevo)
            {
                return false;
            }

            concepto.Remanente = concepto.Remanente - nuevo;
            // Local snapshots are refreshed only if one was taken; otherwise the getters already
            // read the updated concept.
            if (remanente != decimal.Zero)
            {
                remanente = concepto.Remanente;
                totalDistribuido = concepto.Cantidad - concepto.Remanente;
            }
            // Assigning through the property recomputes costoTotal and the totals.
            CantidadConcepto = cantidad;

            return true;
        }
    }
}
