/*
 * Builds a Gantt Schedule from a Calendario in three layers: one regular working interval, weekday
 * overrides and per-date overrides. The regular interval starts at the calendar's start hour and
 * lasts its workable hours. Each weekday or date in a range is then classified by its laborable
 * hours as non-working, half day, full day or a custom length. Every custom interval starts at the
 * regular start hour.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Opus.Gantt;
using System;
using System.Collections.Generic;

namespace Opus.BusinessComponents.Services.ProgramaDeObra.Services
{
    /// <summary>
    /// Servicios del calendario
    /// </summary>
    public class ScheduleService
    {
        /// <summary>
        /// Crea un objeto de tipo Schedule del calendario que le pasas
        /// </summary>
        /// <param name="calendario"></param>
        /// <returns></returns>
        public static Schedule CreateScheduleWithCalendar(Calendario calendario)
        {
            // Only the time of day is used, so a start of 08:30 gives 8.5 hours.
            double startHours = calendario.HoraInicioLabores.TimeOfDay.TotalHours;
            double workingHours = calendario.HorasTrabajables.TotalHours;
            DaytimeInterval[] regularDay = { new DaytimeInterval(startHours, workingHours) };

            Dictionary<DayOfWeek, DaytimeInterval[]> daysOfWeek = new Dictionary<DayOfWeek, DaytimeInterval[]>();
            Dictionary<DateTime, DaytimeInterval[]> daysWithRangeException = new Dictionary<DateTime, DaytimeInterval[]>();
            // A weekday whose hours match the regular length within 1e-07 gets no entry, so the
            // regular interval applies to it.
            foreach (IDiaDeTrabajo diaDeTrabajo in calendario.HorariosDiaDeLaSemana)
            {
                List<IRangoDeFechas> rangesList = new List<IRangoDeFechas>(calendario.RangosDeFechas);
                double totalHoras = calendario.ObtenerHorasLaborablesPorDia(rangesList, DateTime.MinValue, diaDeTrabajo.DiaDeSemana).TotalHours;
                // Weekday hours are capped at 16, so a reported 20 becomes 16.
                if(totalHoras > 16)
                {
                    totalHoras = 16;
                }
                if (FixedPointUtils.NearlyEqual(totalHoras, 0, 1e-07))
                {
                    daysOfWeek[diaDeTrabajo.DiaDeSemana] = DaytimeInterval.NonWorkingDay;
                }
                else if (FixedPointUtils.NearlyEqual(totalHoras, workingHours / 2, 1e-07))
                {
                    // A half day keeps the regular start, so start 8 with 8 workable hours gives 8
                    // to 12.
                    daysOfWeek[diaDeTrabajo.DiaDeSemana] = new DaytimeInterval[] { new DaytimeInterval(startHours, workingHours / 2) };
                }
                else if (!FixedPointUtils.NearlyEqual(totalHoras, workingHours, 1e-07))
                {
                    daysOfWeek[diaDeTrabajo.DiaDeSemana] = new DaytimeInterval[] { new DaytimeInterval(startHours, totalHoras) };
                }
            }

            // Unlike weekdays, every date from FechaInicio to FechaFin inclusive gets an entry,
            // even a full regular day.
            foreach (IRangoDeFechas rango in new List<IRangoDeFechas>(calendario.RangosDeFechas))
            {
                DateTime date = rango.FechaInicio;
                while (date <= rango.FechaFin)
                {
                    // These hours are not capped at 16, so the start is moved below instead.
                    double totalHoras = calendario.ObtenerHorasLaborablesPorDia(new List<IRangoDeFechas>(calendario.RangosDeFechas), date, date.DayOfWeek).TotalHours;
                    if (FixedPointUtils.NearlyEqual(totalHoras, workingHours, 1e-07))
                    {
                        daysWithRangeException[date] = new DaytimeInterval[] { new DaytimeInterval(startHours, workingHours) };
                    }
                    else if (FixedPointUtils.NearlyEqual(totalHoras, 0, 1e-07))
                    {
                        daysWithRangeException[date] = DaytimeInterval.NonWorkingDay;
                    }
                    else if (FixedPointUtils.NearlyEqual(totalHoras, workingHours / 2, 1e-07))
                    {
                        daysWithRangeException[date] = new DaytimeInterval[] { new DaytimeInterval(startHours, workingHours / 2) };
                    }
                    else
                    {
                      double horaInicial = startHours;
                       //si es que producia que el dia pasara de 24 horas entonces le restamos para que el dia se quede a las 24 horas para que no haya nada despues de las 23pm
                        if(startHours + totalHoras > 24)
                        {
                            // With start 8 and 20 hours, 8 + 20 = 28 exceeds 24, so the interval
                            // starts at 4 and ends at 24.
                            horaInicial = 24 - totalHoras;
                        }
                        daysWithRangeException[date] = new DaytimeInterval[] { new DaytimeInterval(horaInicial, totalHoras) };
                    }
                    date = date.AddDays(1);
                }
            }

            // The regular day, weekday overrides and date overrides are handed to the Schedule
            // together.
            return new Schedule(regularDay, daysOfWeek, daysWithRangeException);
        }
    }
}
