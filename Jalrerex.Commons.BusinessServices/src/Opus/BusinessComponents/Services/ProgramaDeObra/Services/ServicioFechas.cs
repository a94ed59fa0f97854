/*
 * Truncates a date to the start of the hour, day, week, half-month or month that contains it, and
 * moves a date forward by one step of a distribution scale.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;

using System;
using System.Threading;

namespace Opus.BusinessComponents.Services.ProgramaDeObra.Services
{
    public static class ServicioFechas
    {
        public static DateTime ObtenerHora(DateTime dateTime)
        {
            return dateTime.Date.AddHours(dateTime.Hour);
        }
        public static DateTime ObtenerDia(DateTime dateTime)
        {
            return dateTime.Date;
        }
        public static DateTime ObtenerSemana(DateTime dateTime)
        {
            // Week start comes from the current thread's culture, so one input can map to a Sunday
            // or a Monday; the loop steps back at most six days.
            DayOfWeek firstDayOfWeek = Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

            while (dateTime.DayOfWeek != firstDayOfWeek)
                dateTime = dateTime.AddDays(-1);

            return dateTime.Date;
        }
        public static DateTime ObtenerQuincena(DateTime dateTime)
        {
            // Half-months start on the 1st and 16th: the 20th steps back to the 16th, the 10th to
            // the 1st.
            while (dateTime.Day != 1 && dateTime.Day != 16)
                dateTime = dateTime.AddDays(-1);

            return dateTime.Date;
        }
        public static DateTime ObtenerMes(DateTime dateHour)
        {
            return new DateTime(dateHour.Year, dateHour.Month, 1);
        }
        public static DateTime GetNextDate(DateTime dateTime, TipoDeEscalaDistribucion escala)
        {
            switch (escala)
            {
                case TipoDeEscalaDistribucion.Diaria:
                    return dateTime.AddDays(1);
                case TipoDeEscalaDistribucion.Semanal:
                    return dateTime.AddDays(7);
                case TipoDeEscalaDistribucion.Quincenal:
                    // Days 1–15 go to the 16th; later days go to the next month's 1st (31 January
                    // → 29 February → 1 February). This branch drops the time of day.
                    if (dateTime.Day <= 15)
                        dateTime = new DateTime(dateTime.Year, dateTime.Month, 16);
                    else
                    {
                        dateTime = dateTime.AddMonths(1);
                        dateTime = new DateTime(dateTime.Year, dateTime.Month, 1);
                    }

                    return dateTime;

                case TipoDeEscalaDistribucion.Mensual:
                    // AddMonths clamps to the month's last day, so 31 January becomes 28 or 29
                    // February.
                    return dateTime.AddMonths(1);
                default:
                    // Unlisted scales return DateTime.MinValue instead of throwing.
                    return DateTime.MinValue;
            }
        }
    }
    public enum TipoFecha
    {
        FechaInicio = 0,
        FechaFin = 1
    }
    public enum TipoMovimiento
    {
        Manual = 0,
        PorVinculo = 1,
        PorDialogo = 2
    }
}
