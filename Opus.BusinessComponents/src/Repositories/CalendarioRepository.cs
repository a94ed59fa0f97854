/*
 * Reads and writes calendar entities through the NHibernate session held by the base repository.
 * The calendar, working-day and date-range queries fetch their working-hours collections in the
 * same query and return the first match or null. Saving and deleting go straight to the session or
 * to the base class's GuardarEntidades.
 */
namespace Opus.BusinessComponents.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Opus.BusinessDomain.ProgramaDeObra;

    using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;


    using NHibernate.Linq;

    /// <summary>
    /// Clase  wrapper del repositorios de calendarios de nHibernate.
    /// </summary>
    public class CalendarioRepository : NHBaseRepository, ICalendarioRepository
    {
        public CalendarioRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        /// <summary>
        /// Returns the first calendar found, with its calendar adjustments and each adjustment's
        /// day hours fetched along with it.
        /// </summary>
        public Calendario ObtenerCalendario()
        {
            return Session.Query<Calendario>().FetchMany(it => it.AjusteDeCalendario).ThenFetch(it => it.DiaConHoras.HorasDeTrabajo).FirstOrDefault();
        }

        public DiaDeTrabajo ObtenerDiaDeTrabajo(DayOfWeek dayOfWeek)
        {
            return Session.Query<DiaDeTrabajo>()
                   .FetchMany(it => it.DiaConHoras.HorasDeTrabajo)
                   .FirstOrDefault(x => x.DiaSemana == dayOfWeek);
        }

        /// <summary>
        /// Takes the "Horas" entry from the calendar's working-hours map. When that entry is not a
        /// list, an empty list is returned; a list already typed as IList&lt;T&gt; is returned as
        /// is; any other list has its items cast into a new list.
        /// </summary>
        public IList<T> ObtenerUnidadesDeTrabajo<T>(Calendario calendario)
        {
            var hours = calendario.GetHorasDeTrabajo();
            var result = hours["Horas"] as System.Collections.IList;

            // A list whose elements are not all of type T makes this cast throw.
            return result == null ? new List<T>() : (result as IList<T> ?? result.Cast<T>().ToList());
        }

        /// <summary>
        /// Compares only the date part of both ends, so a stored range that begins at 08:00 and
        /// ends at 17:00 still matches requests for those same days at midnight.
        /// </summary>
        public RangoDeFechas ObtenerRangoPorFechas(DateTime fechaInicio, DateTime fechaFin)
        {
            return Session.Query<RangoDeFechas>()
                   .FetchMany(it => it.DiaConHoras.HorasDeTrabajo)
                   .FirstOrDefault(rango =>  rango.RangoInicial.Date == fechaInicio.Date && rango.RangoFinal.Date == fechaFin.Date);
        }

        public void Eliminar<T>(T obj)
        {
            Session.Delete(obj);
        }

        public void Guardar<T>(T obj)
        {
            Session.SaveOrUpdate(obj);
        }

        /// <summary>
        /// Both set-saving methods pass the whole set to the base class's GuardarEntidades and are
        /// virtual, so subclasses can override them.
        /// </summary>
        public virtual void GuardarDiasDeTrabajo(ISet<IDiaDeTrabajo> diasDeTrabajo)
        {
            GuardarEntidades(diasDeTrabajo);
        }

        public virtual void GuardarRangosDeFecha(ISet<IRangoDeFechas> rangoDeFechas)
        {
            GuardarEntidades(rangoDeFechas);
        }
    }
}
