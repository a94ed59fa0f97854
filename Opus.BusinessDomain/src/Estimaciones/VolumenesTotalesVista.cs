namespace Opus.BusinessDomain.Estimaciones
{
    /// <summary>
    /// Total volume per budget row. Oid is the concept id, so RenglonDePresupuestoId is the field
    /// that identifies the row.
    /// </summary>
    public class VolumenesTotalesVista : IDomainObject
    {
        /// <summary>
        /// mapea el oid del concepto, no el del presupuesto
        /// </summary>
        public virtual int Oid { get; set; }
        public virtual int RenglonDePresupuestoId { get; set; }
        public virtual decimal TotalVolumen { get; set; }
    }
}
