/*
 * Describes a work calendar through a daily start time, a workable span, weekday schedules and
 * date ranges.
 */
using System;
using System.Collections.Generic;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario
{
    public interface ICalendario
    {
        DateTime HoraInicioLabores { get; set; }
        TimeSpan HorasTrabajables { get; set; }
        ISet<IDiaDeTrabajo> HorariosDiaDeLaSemana { get; set; }
        ISet<IRangoDeFechas> RangosDeFechas { get; set; }
        /// <summary>
        /// The date ranges are passed in as a separate list rather than read from RangosDeFechas.
        /// </summary>
        TimeSpan ObtenerHorasLaborablesPorDia(List<IRangoDeFechas> rangos, DateTime fecha, DayOfWeek dayOfWeek);
    }
}
