using Opus.Gantt;
using System;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services
{
    /// <summary>
    /// Contiene los métodos de fecha necesarios para el programa
    /// </summary>
    public class FechasProgramaService
    {
        private readonly int jornadaDeTrabajo;

        private Schedule calendarioJornadaDeTrabajo;

        /// <summary>
        /// Inicializa un nueva instancia del tipo <see cref="FechasProgramaService"/>.
        /// </summary>
        /// <param name="jornadaDeTrabajo">
        /// Horas por día de la jornada de trabajo; con cero se usa la jornada predeterminada.
        /// </param>
        /// <param name="schedule">Construye el calendario de jornada de trabajo</param>
        public FechasProgramaService(int jornadaDeTrabajo, Schedule schedule)
        {
            this.jornadaDeTrabajo = jornadaDeTrabajo;
            this.calendarioJornadaDeTrabajo = schedule ?? throw new ArgumentNullException(nameof(schedule));
        }

        /// <summary>
        /// Obtiene la cantidad de dias trabajables que existen entre el parámetro de inicio y el parámetro termino.
        /// </summary>
        /// <param name="fechaInicio">
        /// Fecha de inicio
        /// </param>
        /// <param name="fechaTermino">
        /// Fecha de termino
        /// </param>
        /// <returns>
        /// Devuelve la cantidad de días trabajables.
        /// </returns>
        public decimal ObtieneDiasTrabajables(DateTime fechaInicio, DateTime fechaTermino)
        {
            decimal totalDiasTrabajables;
            // Uses 8 hours per day when no workday length was given.
            var jornadaPorDia = this.GetWorkdayHours();

            // An end at or before the start gives zero, even when both fall on the same date.
            if (fechaTermino <= fechaInicio)
            {
                return decimal.Zero;
            }

            // The work time from the calendar is divided by the hours per day. For example, 18 / 8
            // = 2.25 days.
            totalDiasTrabajables = Convert.ToDecimal(this.calendarioJornadaDeTrabajo.GetWork(fechaInicio, fechaTermino)) / jornadaPorDia;

            // The result is rounded up to the next half day. For example, 2.25 becomes 2.5, while
            // 2.0 stays 2.0.
            totalDiasTrabajables = this.Techo(totalDiasTrabajables, 0.5M);

            return totalDiasTrabajables;
        }

        /// <summary>
        /// Obtiene día calendario
        /// </summary>
        /// <param name="fechaInicio">
        /// Fecha de inicio
        /// </param>
        /// <param name="fechaTermino">
        /// Fecha de termino
        /// </param>
        /// <returns>
        /// Devuelve la cantidad de días calendario.
        /// </returns>
        public decimal ObtieneDiasCalendario(DateTime fechaInicio, DateTime fechaTermino)
        {
            if (fechaTermino <= fechaInicio)
            {
                return decimal.Zero;
            }

            // The count includes both end dates and ignores the time of day. A range from the
            // evening of day 1 to the morning of day 3 gives 3.
            var fechaFin = fechaTermino.Date.AddDays(1);
            var totalDiasCalendario = fechaFin.Subtract(fechaInicio.Date);

            return Convert.ToDecimal(totalDiasCalendario.TotalDays);
        }

        /// <summary>
        /// Rondea los numeros.
        /// </summary>
        /// <param name="value">
        /// Valor a redondear
        /// </param>
        /// <param name="significance">
        /// Significancia a rendondear
        /// </param>
        /// <returns>
        /// Redondea el valor.
        /// </returns>
        public decimal Techo(decimal value, decimal significance)
        {
            // The value is raised to the next multiple of significance only when it is not already
            // one. For example, 2.25 with 0.5: (int)4.5 = 4, so 4 × 0.5 + 0.5 = 2.5. A
            // significance of zero throws DivideByZeroException.
            if (value % significance != 0M)
            {
                return ((int)(value / significance) * significance) + significance;
            }

            return Convert.ToDecimal(Convert.ToDecimal(value));
        }

        /// <summary>
        /// Establece la jornada de trabajo que toma en cuenta el programa.
        /// </summary>
        /// <returns>
        /// Cantidad de horas que tiene un día de la jornada de trabajo.
        /// </returns>
        internal int GetWorkdayHours()
        {
            return this.jornadaDeTrabajo == 0 ? 8 : this.jornadaDeTrabajo;
        }
    }
}
