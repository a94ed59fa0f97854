/*
 * Turns a working calendar into a Gantt Schedule made of three parts: one default daily interval,
 * weekday overrides and date exceptions. The default interval starts at the calendar's labor start
 * hour and lasts its workable hours. Each weekday is sorted by its hours into a non-working day, a
 * half day or a custom interval. Every day inside each date range then gets its own exception
 * entry. All intervals start at the same hour, except exception days whose hours would run past
 * midnight.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Opus.Gantt;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services
{
    public class ScheduleService
    {
        public static Schedule CreateScheduleWithCalendar(Calendario calendario)
        {
            double begin = calendario.HoraInicioLabores.TimeOfDay.TotalHours;      //Calendar's Working start Hours
            var horasLaborables = calendario.HorasTrabajables;
            var horarioGeneral = new DaytimeInterval[] { new DaytimeInterval(begin, horasLaborables.TotalHours) };

            var weekWork = new Dictionary<System.DayOfWeek, DaytimeInterval[]>();

            foreach (IDiaDeTrabajo weekDay in calendario.HorariosDiaDeLaSemana)
            {
                // The weekday's hours are queried with DateTime.MinValue as the date, so only the
                // day of the week varies between calls.
                double workDayHours = calendario.ObtenerHorasLaborablesPorDia(new List<IRangoDeFechas>(calendario.RangosDeFechas), 
                                                                              DateTime.MinValue, 
                                                                              weekDay.DiaDeSemana).TotalHours;

                // Caps a weekday at 16 hours, so 20 becomes 16. Exception days below have no such
                // cap.
                if (workDayHours > 16)
                {
                    workDayHours = 16;
                }

                if (FixedPointUtils.NearlyEqual(workDayHours, 0d))
                {
                    //Non working day
                    weekWork[weekDay.DiaDeSemana] = DaytimeInterval.NonWorkingDay;
                    continue;
                }

                if (FixedPointUtils.NearlyEqual(workDayHours, (horasLaborables.TotalHours / 2)))
                {
                    //half day work per day
                    weekWork[weekDay.DiaDeSemana] = new DaytimeInterval[] { new DaytimeInterval(begin, horasLaborables.TotalHours/2) };
                    continue;
                }

                // A weekday whose hours match the full workable hours gets no entry, so weekWork
                // holds only the days whose hours differ from horarioGeneral.
                if (!FixedPointUtils.NearlyEqual(workDayHours, horasLaborables.TotalHours))
                {
                    weekWork[weekDay.DiaDeSemana] = new DaytimeInterval[] { new DaytimeInterval(begin, workDayHours) };
                }
            }

            // Keyed by date. A date covered by several ranges is overwritten by the last range
            // visited, because the indexer is used instead of Add.
            Dictionary<DateTime, DaytimeInterval[]> calendarExceptions = new Dictionary<System.DateTime, DaytimeInterval[]>();
            
            foreach (IRangoDeFechas fecha in new List<IRangoDeFechas>(calendario.RangosDeFechas))
            {
                // Both range ends are included, so a range whose FechaFin equals FechaInicio
                // yields one day and one whose end precedes its start yields none.
                for (DateTime d = fecha.FechaInicio; d <= fecha.FechaFin; d = d.AddDays(1))
                {
                    var spanDates = calendario.ObtenerHorasLaborablesPorDia(new List<IRangoDeFechas>(calendario.RangosDeFechas),
                                                                               d,
                                                                               d.DayOfWeek);
                    double dayHorasLaborables = spanDates.TotalHours;

                    // Unlike the weekday loop, a full day here gets an explicit entry rather than
                    // being left out.
                    if (FixedPointUtils.NearlyEqual(dayHorasLaborables, horasLaborables.TotalHours))
                    {
                        //Scope: When the exception date is a normal workday
                        calendarExceptions[d] = new DaytimeInterval[]{ new DaytimeInterval(begin, horasLaborables.TotalHours) };
                    }
                    else if (FixedPointUtils.NearlyEqual(dayHorasLaborables, 0d))
                    {
                        //Scope: When there is an exception date but the hours worked in the calendar are different from the default calendar
                        calendarExceptions[d] = DaytimeInterval.NonWorkingDay;
                    }
                    else if (FixedPointUtils.NearlyEqual(dayHorasLaborables, horasLaborables.TotalHours / 2))
                    {
                        //Scope: When an exception date is half workday
                        calendarExceptions[d] = new DaytimeInterval[]{ new DaytimeInterval(begin, horasLaborables.TotalHours/2) };
                    }
                    else
                    {
                        //Scope: When there is a day most of the day but not the entire day
                        double addedHorasLaborables = 0d;
                        // The interval is given as a start hour plus a length. If starting at
                        // begin would pass 24, it is shifted to end exactly at midnight. For
                        // example, begin 8 with 18 hours gives 26 > 24, so it starts at 6 and runs
                        // 18 hours to 24. Otherwise it starts at begin.
                        bool gtWorkingHorasLaborables = (begin + dayHorasLaborables) > 24;
                        if(gtWorkingHorasLaborables)
                        {
                            addedHorasLaborables = 24 - dayHorasLaborables;
                        }
                        else
                        {
                            addedHorasLaborables = begin;
                        }

                        calendarExceptions[d] = new DaytimeInterval[]{ new DaytimeInterval(addedHorasLaborables, dayHorasLaborables) };
                    }
                }
            }

            // Combines the default interval, the weekday overrides and the per-date exceptions
            // into one Schedule.
            Schedule schedule = new Schedule(horarioGeneral, weekWork, calendarExceptions);

            return schedule;
        }
    }
}
