/*
 * Snaps dates to the start of their hour, day, week, half-month or month, and steps a bucket start
 * forward by a distribution scale. Nothing is stored, and week starts come from the thread's
 * culture or from a passed setting.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using System;
using System.Runtime.CompilerServices;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services
{
    public static class ServicioFechas
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ObtenerHora(DateTime dateTime)
        {
            // 14:37:20 becomes 14:00 on the same day.
            return dateTime.Date.AddHours(dateTime.Hour);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ObtenerDia(DateTime dateTime)
        {
            return dateTime.Date;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ObtenerSemana(DateTime dateTime)
        {
            DateTime date = dateTime.Date;

            // Read from the calling thread's culture, so results can differ between threads; the
            // loop steps back at most six days.
            DayOfWeek firstDayOfWeek = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

            while (date.DayOfWeek != firstDayOfWeek)
            {
                date = date.AddDays(-1);
            }

            return date;
        }

        /// <summary>
        /// The start of the week that holds the date, the week starting on the project's configured day.
        /// </summary>
        public static DateTime ObtenerSemanaParGuardar(DateTime dateTime, JalreRex.Commons.Services.InicioDeSemana inicioDeSemana)
        {
            DateTime date = dateTime.Date;

            // The cast relies on InicioDeSemana sharing DayOfWeek's numbering.
            while (date.DayOfWeek != (DayOfWeek)(int)inicioDeSemana)
            {
                date = date.AddDays(-1);
            }

            return date;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ObtenerQuincena(DateTime dateTime)
        {
            DateTime date = dateTime.Date;

            // The 20th steps back to the 16th, and the 9th to the 1st.
            while (date.Day != 1 && date.Day != 16)
            {
                date = date.AddDays(-1);
            }

            return date;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ObtenerMes(DateTime dateHour)
        {
            // Built from parts, so the time of day is dropped.
            return new System.DateTime(dateHour.Year, dateHour.Month, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetNextDate(DateTime dateTime, TipoDeEscalaDistribucion escala)
        {
            switch (escala)
            {
                case TipoDeEscalaDistribucion.Diaria:
                    return dateTime.AddDays(1);
                case TipoDeEscalaDistribucion.Semanal:
                    return dateTime.AddDays(7);
                case TipoDeEscalaDistribucion.Quincenal:
                    // From day 16 on, go to the next month's 1st, adding the month first so
                    // December rolls into January; otherwise go to the 16th. Both drop the time.
                    if (dateTime.Day > 15)
                    {
                        dateTime = dateTime.AddMonths(1);
                        dateTime = new System.DateTime(dateTime.Year, dateTime.Month, 1);
                    }
                    else
                    {
                        dateTime = new System.DateTime(dateTime.Year, dateTime.Month, 16);
                    }
                    return dateTime;
                case TipoDeEscalaDistribucion.Mensual:
                    // AddMonths clamps, so January 31 becomes February's last day.
                    return dateTime.AddMonths(1);
                default:
                    // An unknown scale yields MinValue instead of throwing.
                    return DateTime.MinValue;
            }
        }
    }
}
