/*
 * Turns a date range into day counts. Working days are the work the Schedule reports for the
 * range, divided by the hours per day and rounded up to the next half day. Calendar days count the
 * whole dates at both ends. A null Schedule is rejected at construction, a zero workday length
 * falls back to 8 hours, and an end not after the start gives 0.
 */
using System;
using Opus.Gantt;


namespace Opus.BusinessComponents.Services.ProgramaDeObra.Services
{
    public class FechasProgramaService
    {
        private int jornadaDeTrabajo;
        private Schedule schedule;

        public FechasProgramaService(int jornadaDeTrabajo, Schedule schedule)
        {
            if (schedule == null)
            {
                throw new ArgumentNullException("schedule");
            }

            this.schedule = schedule;       
            this.jornadaDeTrabajo = jornadaDeTrabajo;
        }
        
        public decimal ObtieneDiasTrabajables(DateTime fechaInicio, DateTime fechaTermino)
        {
            if (fechaTermino <= fechaInicio)
            {
                return 0;
            }

            decimal diasPxq = (decimal)schedule.GetWork(fechaInicio, fechaTermino) / GetHorasJornadaLaboral();
            diasPxq = Techo(diasPxq, (decimal)0.5);
            return diasPxq;
        }

        public decimal ObtieneDiasCalendario(DateTime fechaInicio, DateTime fechaTermino)
        {
            if (fechaTermino <= fechaInicio)
            {
                return 0;
            }

            DateTime fechaTerminoDiaCompleto;
            fechaTerminoDiaCompleto = fechaTermino.Date;
            fechaTerminoDiaCompleto = fechaTerminoDiaCompleto.AddDays(1);
  
            // Times of day are ignored: Monday 15:00 to Wednesday 09:00 gives Thursday midnight
            // minus Monday midnight, which is 3 days.
            return (decimal)fechaTerminoDiaCompleto.Subtract(fechaInicio.Date).TotalDays;
        }

        public decimal Techo(decimal value, decimal significance)
        {
            if (value % significance != 0)
            {
                // For example, 2.25 with a step of 0.5 gives 4.5, truncated to 4, so 2.0 + 0.5 =
                // 2.5. Exact multiples are returned unchanged.
                return ((int)(value / significance) * significance) + significance;
            }

            return Convert.ToDecimal(value);
        }
         
        internal int GetHorasJornadaLaboral()
        {
            if (this.jornadaDeTrabajo == 0)
            {
                return 8;
            }

            return this.jornadaDeTrabajo;
        }
    }
}
