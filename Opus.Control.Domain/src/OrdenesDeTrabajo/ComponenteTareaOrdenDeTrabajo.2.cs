/*
 * Holds one task line of a work order, tied to a contract and a task. It stores the contracted
 * total and the quantities to execute, planned in the period and still outstanding. The task's
 * key, description, unit, planned dates and scheduled periods are not stored here; they are read
 * live from the linked Tarea.
 */
using System;
using JalreRex;
using JalreRex.Domain;
using JalreRex.Domain.Validator;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.PlanDeEjecucion;


namespace Opus.Control.Domain.OrdenesDeTrabajo
{
    /// <summary>
    /// Representa un componente de la estimación de los conceptos cotratados por el cliente.
    /// </summary>
    public class ComponenteTareaOrdenDeTrabajo : Entity, IComponente
    {
        public virtual IDesglosable EntidadPadre { get; set; }
        /// <summary>
        /// Returns the parent's Id, or 0 when there is no parent, matching the other component
        /// type.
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
        public virtual Contrato Contrato { get; set; }
        public virtual Tarea Tarea { get; set; }
        public virtual Decimal TotalContratado { get; set; }
        public virtual Decimal CantidadPorEjecutar { get; set; }
        public virtual Decimal CantidadPlaneadaEnPeriodo { get; set; }
        public virtual Decimal CantidadFaltaPorEjecutar { get; set; }
        /// <summary>
        /// These read-only values go straight to Tarea, so each one throws NullReferenceException
        /// while Tarea is null.
        /// </summary>
        public virtual string ClaveTarea { get { return Tarea.Clave; } }
        public virtual string DescripcionTarea { get { return Tarea.Descripcion; } }
        public virtual string UnidadTarea { get { return Tarea.Unidad; } }
        /// <summary>
        /// ToShortDateString uses the current culture's short date pattern, so the same date can
        /// show as 31/01/2024 or 1/31/2024 depending on the thread culture.
        /// </summary>
        public virtual string FechaInicioTarea { get { return Tarea.FechaInicioPlaneada.ToShortDateString(); } }
        public virtual string FechaFinTarea { get { return Tarea.FechaFinPlaneada.ToShortDateString(); } }
        public virtual Decimal DuracionTarea { get { return Tarea.PeriodosProgramados; } }
    }
}
