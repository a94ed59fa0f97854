/*
 * Ties the inherited set of work schedules to a span between two dates.
 */
using System;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario
{
    public interface IRangoDeFechas: IUnidadDeTrabajo
    {
        DateTime FechaInicio { get; set; }
        DateTime FechaFin { get; set; }
    }
}
