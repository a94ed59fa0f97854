namespace Opus.BusinessDomain.Estimaciones
{
    /// <summary>
    /// Accumulated volume and amount per budget row, kept in separate fields from the concept Oid
    /// above.
    /// </summary>
    public class VolumenesAcumuladosVista : IDomainObject
    {
        /// <summary>
        /// mapea el oid del concepto, no el del presupuesto
        /// </summary>
        public virtual int Oid { get; set; }
        public virtual int RenglonDePresupuestoId { get; set; }
        public virtual decimal VolumenAcumulado { get; set; }
        public virtual decimal ImporteAcumulado { get; set; }
    }
}
