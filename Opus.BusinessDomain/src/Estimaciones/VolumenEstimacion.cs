using Opus.BusinessDomain.Presupuesto;

namespace Opus.BusinessDomain.Estimaciones
{
    /// <summary>
    /// Volume and amount of one budget row in one progress estimate.
    /// </summary>
    public class VolumenEstimacion
    {
        /// <summary>
        /// Mapea el oid del concepto, no el del presupuesto
        /// </summary>
        public virtual int Oid{ get; set;}

        /// <summary>
        /// Clase del renglon del presupuesto para poder mapear el origen del renglon del presupuesto
        /// </summary>
        public virtual RenglonDePresupuesto RenglonDePresupuesto { get; set; }

        /// <summary>
        /// Estimación a la que pertenece la partida
        /// </summary>
        public virtual Estimacion Estimacion { get; set; }

        /// <summary>
        /// Volumen de la partida en la estimación
        /// </summary>
        public virtual decimal VolumenDeEstimacion { get; set; }

        /// <summary>
        /// Importe de la partida dependiendo de si es costo directo o precio unitario
        /// </summary>
        public virtual decimal ImporteDeEstimacion { get; set; }

    }
}
