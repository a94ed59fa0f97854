/*
 * Represents a span between two dates tied to a Calendario. The full constructor rejects a start
 * later than the end, while the parameterless one and the property setters assign values without
 * that check.
 */
using System;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    public class RangoDeFechas : UnidadDeTrabajo, IRangoDeFechas
    {
        private DateTime fechaInicio;
        private DateTime fechaFin;

        /// <summary>
        /// Leaves both dates at default(DateTime) and Calendario unassigned; callers set them
        /// through the properties.
        /// </summary>
        public RangoDeFechas()
        {
        }

        public RangoDeFechas(Calendario calendario, DateTime fechaInicio, DateTime fechaFin)
        {
            // Equal start and end dates pass, giving a zero-length range.
            if (fechaInicio > fechaFin)
                throw new ApplicationException("La hora fin no puede ser mayor que la hora inicio");

            FechaInicio = fechaInicio;
            FechaFin = fechaFin;
            Calendario = calendario;
        }

        public virtual DateTime FechaInicio
        {
            get { return fechaInicio; }
            set { fechaInicio = value; }
        }

        public virtual DateTime FechaFin
        {
            get { return fechaFin; }
            set { fechaFin = value; }
        }
    }
}
