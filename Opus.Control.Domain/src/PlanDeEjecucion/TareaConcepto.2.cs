/*
 * Joins one Tarea to one Concepto and keeps its own copies of the concept's key, description,
 * unit, quantity and prices on the link. It also holds a participation percentage, distributed and
 * remaining amounts, and cost totals.
 */
using JalreRex.Domain;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    public class TareaConcepto : Entity
    {
        #region Propiedades

        #region Constructores

        public TareaConcepto()
        {
        }
        #endregion
        public TareaConcepto(Tarea tarea, Concepto concepto)
        {
        }
        public virtual Tarea Tarea { get; set; }
        public virtual Concepto Concepto { get; set; }
        /// <summary>
        /// These are plain values held apart from the Concepto reference, so a later change to the
        /// concept does not appear here unless they are set again.
        /// </summary>
        public virtual string ClaveConcepto { get; set; }
        public virtual string DescripcionConcepto { get; set; }

        public virtual decimal CantidadConcepto { get; set; }
        public virtual decimal PorcentajeParticipacion { get; set; }

        /// <summary>
        /// This remainder is kept per link and is separate from Concepto.Remanente on the linked
        /// concept.
        /// </summary>
        public virtual decimal Remanente { get; set; }
        public virtual decimal TotalDistribuido { get; set; }
        public virtual decimal PrecioUnitario { get; set; }
        public virtual decimal CostoDirecto { get; set; }
        public virtual decimal CostoTotal { get; set; }
        public virtual string UnidadConcepto { get; set; }
        public virtual decimal TotalPrecioUnitario { get; set; }
        public virtual decimal TotalCostoDirecto { get; set; }
        #endregion

        #region Methods

        public virtual void CalculaTotales()
        {
        }

        public virtual bool RedistribuirCantidad(decimal oldValue, decimal cantidad)
        {
            return true;
        }

        #endregion
    }
}
