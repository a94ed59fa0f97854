/*
 * Calendar store: reads the calendar, the working day for a weekday and a date range by its
 * endpoints, and saves or deletes any object plus sets of days and ranges.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using System;
using System.Collections.Generic;

namespace Opus.BusinessDomain.ProgramaDeObra
{
    public interface ICalendarioRepository
    {
        Calendario ObtenerCalendario();

        DiaDeTrabajo ObtenerDiaDeTrabajo(DayOfWeek dayOfWeek);

        RangoDeFechas ObtenerRangoPorFechas(DateTime fechaInicio, DateTime fechaFin);

        void Eliminar<T>(T obj);

        void Guardar<T>(T obj);

        void GuardarDiasDeTrabajo(ISet<IDiaDeTrabajo> diasDeTrabajo);

        void GuardarRangosDeFecha(ISet<IRangoDeFechas> rangosDeFecha);
    }
}
