/*
 * Represents a task line of a work order. It links a Contrato and a Tarea with the contracted
 * total and with quantities to execute, planned in the period and still outstanding. The task's
 * key, description, unit, real dates and workable days are read-only properties that return empty
 * text or zero when no Tarea is assigned. PadreId gives the Id of the owning IDesglosable.
 */
namespace Opus.Control.Domain.OrdenesDeTrabajo
{
    using Comunes;
    using Contratos;
    using JalreRex.Domain;
    using PlanDeEjecucion;

    public class ComponenteTareaOrdenDeTrabajo : Entity, IComponente
    {
        public virtual IDesglosable EntidadPadre { get; set; }

        /// <summary>
        /// EntidadPadre must be assigned before this is read; if it is null, the getter throws
        /// NullReferenceException.
        /// </summary>
        public virtual int PadreId
        {
            get { return EntidadPadre.Id; }
        }

        public virtual Contrato Contrato { get; set; }

        public virtual Tarea Tarea { get; set; }

        public virtual decimal TotalContratado { get; set; }

        public virtual decimal CantidadPorEjecutar { get; set; }

        public virtual decimal CantidadPlaneadaEnPeriodo { get; set; }

        public virtual decimal CantidadFaltaPorEjecutar { get; set; }

        public virtual string ClaveTarea
        {
            get
            {
                if (Tarea != null)
                {
                    return Tarea.Clave;
                }

                return string.Empty;
            }
        }

        public virtual string DescripcionTarea
        {
            get
            {
                if (Tarea != null)
                {
                    return Tarea.Descripcion;
                }

                return string.Empty;
            }
        }

        public virtual string UnidadTarea
        {
            get
            {
                if (Tarea != null && Tarea.UnidadMedida != null)
                {
                    return Tarea.UnidadMedida.Clave;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Formats Tarea.InicioReal with ToShortDateString, so the text follows the current
        /// culture's short date pattern. FechaFinTarea does the same with TerminoReal.
        /// </summary>
        public virtual string FechaInicioTarea
        {
            get
            {
                if (Tarea != null)
                {
                    return Tarea.InicioReal.ToShortDateString();
                }

                return string.Empty;
            }
        }

        public virtual string FechaFinTarea
        {
            get
            {
                if (Tarea != null)
                {
                    return Tarea.TerminoReal.ToShortDateString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Duration is the task's DiasTrabajables, a decimal count of workable days, and zero
        /// without a Tarea.
        /// </summary>
        public virtual decimal DuracionTarea
        {
            get
            {
                if (Tarea != null)
                {
                    return Tarea.DiasTrabajables;
                }

                return decimal.Zero;
            }
        }
    }
}
