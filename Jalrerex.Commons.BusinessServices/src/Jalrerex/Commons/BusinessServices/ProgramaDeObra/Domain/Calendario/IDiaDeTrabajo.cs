/*
 * Ties the inherited set of work schedules to one weekday.
 */
using System;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario
{
    public interface IDiaDeTrabajo: IUnidadDeTrabajo
    {
        DayOfWeek DiaDeSemana { get; set; }
    }
}
