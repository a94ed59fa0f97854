using JalreRex.Commons.Data.Programacion;
using System;

namespace JalreRex.Commons.Services
{
    /// <summary>
    /// Maps an activity's date range onto Gantt periods: which period columns the bar spans and how
    /// far it is inset from the left edge of its first period and the right edge of its last.
    /// </summary>
    public class ServicioBarrasGantt
    {
        private DateTime fechaInicioGantt;
        
        private DateTime fechaFinGantt;

        private Periodicidad periodicidad;

        private float anchoPeriodo;

        public ServicioBarrasGantt(DateTime fechaInicioGantt, DateTime fechaFinGantt, Periodicidad periodicidad, float anchoPeriodo)
        {
            // Both bounds snap to whole periods, so the chart starts on a period start and ends on
            // the first day of the last period (the end date's own time is dropped).
            this.fechaInicioGantt = ServicioPeriodos.FechaInicioPeriodo(fechaInicioGantt, periodicidad);
            this.fechaFinGantt = ServicioPeriodos.FechaFinPeriodo(fechaFinGantt, periodicidad);
            this.periodicidad = periodicidad;
            this.anchoPeriodo = anchoPeriodo;
        }

        /// <summary>
        /// Returns false when the activity lies wholly outside the chart; the out values are then
        /// all zero. Period numbers are 1-based from the chart start.
        /// </summary>
        public bool CalculaBarra(DateTime FechaInicioActividad, DateTime FechaFinActividad, out long periodoInicio, out long periodoFinal, out double leftDepth, out double rigthDepth)
        {
            leftDepth = 0;
            rigthDepth = 0;
            periodoInicio = 0;
            periodoFinal = 0;

            // Clamps the start to the chart; null when the activity ends before the chart begins.
            DateTime? FechaInicialVisible = (FechaInicioActividad >= fechaInicioGantt) ? FechaInicioActividad
            : ((fechaInicioGantt <= FechaFinActividad) ? (DateTime?)fechaInicioGantt : null);

            // Clamps the end to the chart; null when the activity starts after the chart ends.
            DateTime? FechaFinalVisible = (FechaFinActividad <= fechaFinGantt) ? (DateTime?)FechaFinActividad
            : ((fechaFinGantt >= FechaInicioActividad) ? (DateTime?)fechaFinGantt : null);

            // A null bound or an inverted range means nothing is visible.
            if (!FechaInicialVisible.HasValue || !FechaFinalVisible.HasValue || FechaInicialVisible.Value > FechaFinalVisible.Value)
            {
                return false;
            }

            var fechaInicioVisible = FechaInicialVisible.Value;
            var fechaFinVisible = FechaFinalVisible.Value;

            DateTime fechaInicioPeriodoInicio;
            DateTime fechaInicioPeriodoFin;
            DateTime fechaFinalPeriodoInicio;
            DateTime fechaFinalPeriodoFin;

            if (periodicidad == Periodicidad.Diario)
            {
                fechaInicioPeriodoInicio = fechaInicioVisible.Date;
                fechaInicioPeriodoFin = fechaInicioPeriodoInicio.AddDays(1);
                fechaFinalPeriodoInicio = fechaFinVisible.Date;
                fechaFinalPeriodoFin = fechaFinalPeriodoInicio.AddDays(1);

                // Si algún periodo es decimal no haria correctamente los cálculos,
                // por eso Date y luego sumas el número de días desde la fecha de inicio al periodo indicado
                periodoInicio = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Day, fechaInicioGantt, fechaInicioVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) + 1;
                // VB DateDiff by Day counts calendar boundaries, so a chart starting on day 1 and
                // an activity on day 3 give 2 + 1 = period 3.
                periodoFinal = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Day, fechaInicioGantt, fechaFinVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) + 1;
            }
            else if (periodicidad == Periodicidad.Semanal)
            {
                // Calcula el dia del inicio de la semana y el final
                fechaInicioPeriodoInicio = fechaInicioVisible.Date.AddDays(-((int)fechaInicioVisible.DayOfWeek));
                fechaInicioPeriodoFin = fechaInicioPeriodoInicio.AddDays(7);
                fechaFinalPeriodoInicio = fechaFinVisible.Date.AddDays(-((int)fechaFinVisible.DayOfWeek));
                fechaFinalPeriodoFin = fechaFinalPeriodoInicio.AddDays(7);

                // Si algún periodo es decimal no haria correctamente los cálculos,
                // por eso Date y luego sumas el número de semanas desde la fecha de inicio al periodo indicado
                // usando como día de inicio el domingo
                periodoInicio = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.WeekOfYear, fechaInicioGantt, fechaInicioVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) + 1;
                // WeekOfYear counts Sundays crossed, matching the Sunday-based week starts
                // computed above.
                periodoFinal = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.WeekOfYear, fechaInicioGantt, fechaFinVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) + 1;
            }
            else if (periodicidad == Periodicidad.Quincenal)
            {
                // Half-months are 1-15 and 16 to month end; the second half ends at the first of
                // the next month.
                if (fechaInicioVisible.Day <= 15)
                {
                    fechaInicioPeriodoInicio = new DateTime(fechaInicioVisible.Date.Year, fechaInicioVisible.Date.Month, 1);
                    fechaInicioPeriodoFin = fechaInicioPeriodoInicio.AddDays(15);
                }
                else
                {
                    fechaInicioPeriodoInicio = new DateTime(fechaInicioVisible.Date.Year, fechaInicioVisible.Date.Month, 16);
                    fechaInicioPeriodoFin = new DateTime(fechaInicioVisible.Date.Year, fechaInicioVisible.Date.Month, 1).AddMonths(1);
                }
                if (fechaFinVisible.Day <= 15)
                {
                    fechaFinalPeriodoInicio = new DateTime(fechaFinVisible.Date.Year, fechaFinVisible.Date.Month, 1);
                    fechaFinalPeriodoFin = fechaFinalPeriodoInicio.AddDays(15);
                }
                else
                {
                    fechaFinalPeriodoInicio = new DateTime(fechaFinVisible.Date.Year, fechaFinVisible.Date.Month, 16);
                    fechaFinalPeriodoFin = new DateTime(fechaFinVisible.Date.Year, fechaFinVisible.Date.Month, 1).AddMonths(1);
                }

                // el periodo 1 es 1 al 15
                // el periodo 2 es 16 al 30
                // el periodo 3 es 1 al 15
                // el periodo 4 es 16 al 30
                // Hay que multiplicar los meses por 2 para tener el número base
                // se obtiene añadiendo 1 (el primer mes de la Gantt), si la fecha de inicio es mayor que 15 que no es el primer mes
                // también añadimos 1 un período más
                // Si el inicio de gantt es 01 y el de la barra 16 hay que añadir 1
                if (fechaInicioGantt.Day <= 15 && fechaInicioVisible.Day > 15)
                {
                    // Two periods per month. Example: chart starts on the 1st, bar on the 20th of
                    // the same month: 0 * 2 + 1 + 1 = period 2.
                    periodoInicio = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, fechaInicioGantt, fechaInicioVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) * 2 + 1 + 1;
                }
                // Si el inicio de gantt es 16 y el de la barra 01 hay que restar 1
                else if (fechaInicioGantt.Day > 15 && fechaInicioVisible.Day <= 15)
                {
                    // Chart starts on the 16th, bar on the 3rd of the next month: DateDiff(Month)
                    // is 1, so 1 * 2 - 1 + 1 = period 2.
                    periodoInicio = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, fechaInicioGantt, fechaInicioVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) * 2 - 1 + 1;
                }
                else
                {
                    periodoInicio = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, fechaInicioGantt, fechaInicioVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) * 2 + 1;
                }

                // igual pero para la fecha fin
                if (fechaInicioGantt.Day <= 15 && fechaFinVisible.Day > 15)
                {
                    periodoFinal = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, fechaInicioGantt, fechaFinVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) * 2 + 1 + 1;
                }
                // Si el inicio de gantt es 16 y el de la barra 01 hay que restar 1
                else if (fechaInicioGantt.Day > 15 && fechaFinVisible.Day <= 15)
                {
                    periodoFinal = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, fechaInicioGantt, fechaFinVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) * 2 - 1 + 1;
                }
                else
                {
                    periodoFinal = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, fechaInicioGantt, fechaFinVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) * 2 + 1;
                }
            }
            else
            {
                fechaInicioPeriodoInicio = new DateTime(fechaInicioVisible.Date.Year, fechaInicioVisible.Date.Month, 1);
                fechaInicioPeriodoFin = new DateTime(fechaInicioVisible.Date.Year, fechaInicioVisible.Date.Month, 1).AddMonths(1);

                fechaFinalPeriodoInicio = new DateTime(fechaFinVisible.Date.Year, fechaFinVisible.Date.Month, 1);
                fechaFinalPeriodoFin = new DateTime(fechaFinVisible.Date.Year, fechaFinVisible.Date.Month, 1).AddMonths(1);

                // Si algún periodo es decimal no haria correctamente los cálculos,
                // por eso Date y luego sumas el número de meses desde la fecha de inicio al periodo indicado
                periodoInicio = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, fechaInicioGantt, fechaInicioVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) + 1;
                periodoFinal = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, fechaInicioGantt, fechaFinVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) + 1;
            }

            // LEFT
            long minutes = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, fechaInicioPeriodoInicio, fechaInicioVisible, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
            long minutesTotal = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, fechaInicioPeriodoInicio, fechaInicioPeriodoFin, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
            // minutesTotal is never zero here, since every period end lies at least one day after
            // its start.
            leftDepth = (float)minutes / (float)minutesTotal * this.anchoPeriodo;

            // RIGTH
            minutes = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, fechaFinVisible, fechaFinalPeriodoFin, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
            minutesTotal = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, fechaFinalPeriodoInicio, fechaFinalPeriodoFin, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
            rigthDepth = (float)minutes / (float)minutesTotal * this.anchoPeriodo;

            return true;
        }
    }
}
