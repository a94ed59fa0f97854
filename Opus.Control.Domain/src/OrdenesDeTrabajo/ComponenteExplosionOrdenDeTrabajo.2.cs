/*
 * Holds one resource line of a work order's breakdown. It keeps copies of the resource's key,
 * description, unit and planning cost, together with quantities, totals and the amounts left to
 * requisition. It links to its parent breakdown through IDesglosable and reads the parent's
 * identifier from that link.
 */
using System;
using JalreRex;
using JalreRex.Domain;
using JalreRex.Domain.Validator;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.OrdenesDeTrabajo
{
    /// <summary>
    /// Representa los componentes de una tarea analíticos de la tarea.
    /// </summary>
    public class ComponenteExplosionOrdenDeTrabajo : Entity, IComponente
    {
        public virtual Recurso Recurso { get; set; }
        public virtual string ClaveRecurso { get; set; }
        public virtual string DescripcionRecurso { get; set; }
        public virtual string UnidadRecurso { get; set; }
        public virtual Decimal CostoPlaneacionRecurso { get; set; }
        public virtual Decimal Cantidad { get; set; }
        public virtual Decimal Total { get; set; }
        public virtual Decimal CantidadARequisitar { get; set; }
        public virtual Decimal TotalARequisitar { get; set; }
        public virtual IDesglosable EntidadPadre { get; set; }
        /// <summary>
        /// Returns the parent's Id, or 0 when no parent is set, so a detached component reports 0
        /// instead of throwing.
        /// </summary>
        public virtual int PadreId
        {
            get
            {
                if (EntidadPadre != null)
                    return EntidadPadre.Id;
                return 0;
            }
        }
    }
}
