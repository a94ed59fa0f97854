using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario
{
    /// <summary>
    /// Working hours for a date are resolved in this order: special date ranges first, then the
    /// weekday schedule for that day, then HorasTrabajables as the default.
    /// </summary>
    public class Calendario : ICalendario
    {
        public Calendario()
        {
            RangosDeFechas = new HashSet<IRangoDeFechas>();
            HorariosDiaDeLaSemana = new HashSet<IDiaDeTrabajo>();
            // This is today's date at midnight, taken from the local clock.
            HoraInicioLabores = (DateTime.Now).Date;
        }

        public virtual int Oid { get; set; }

        public virtual TimeSpan HorasTrabajables { get; set; }

        public virtual DateTime HoraInicioLabores { get; set; }

        public virtual ISet<IRangoDeFechas> RangosDeFechas { get; set; }

        public virtual ISet<IDiaDeTrabajo> HorariosDiaDeLaSemana { get; set; }

        /// <summary>
        /// Método para obtener las horas laborables en un día, pero advirtiendo
        /// si es un día feriado, se regresará ninguna hora.
        /// </summary>
        /// <param name="fecha">Horario laborable</param>
        /// <returns>Horas trabajables de un día</returns>
        public virtual TimeSpan ObtenerHorasLaborablesPorDia(DateTime fecha)
        {
            //Buscamos el día en los rangos de fechas.
            var diaComun = (from rango in RangosDeFechas
                where FechaEstaEnRango(rango as RangoDeFechas, fecha)
                select rango).FirstOrDefault();

            //Si el día está en un rango, obtenemos sus horas de trabajo; si son igual a cero,
            //significa que la fecha en la que estamos es un día feriado.
            if (diaComun != null)
                return ObtenerTotalHorasTrabajables(diaComun.HorariosDeTrabajo);

            //Buscamos los días de la semana registrados.
            var dia = ObtenerDiaDeLaSemana(fecha.DayOfWeek);

            //Si no tenemos días de la semana, obtenemos las horas default.
            if (dia == null)
                return HorasTrabajables;

            //Obtenemos las horas del día de la semana.
            return ObtenerTotalHorasTrabajables(dia.HorariosDeTrabajo);
        }

        /// <summary>
        /// Método para obtener las horas laborables en un día, devolviendo
        /// horas default si no lo encuentra.
        /// </summary>
        /// <param name="rangos">Rango de fechas, en el cual se busca la fecha solicitada.</param>
        /// <param name="fecha">Fecha que se busca en el rango.</param>
        /// <param name="dayOfWeek">Fecha del día de la semana.</param>
        /// <returns>Horario laborable en día.</returns>
        public virtual TimeSpan ObtenerHorasLaborablesPorDia(List<IRangoDeFechas> rangos, DateTime fecha, DayOfWeek dayOfWeek)
        {
            // The first range in list order that holds the date wins. Its hours are returned even
            // when they are zero.
            foreach (var rango in rangos)
                if (FechaEstaEnRango(rango, fecha))
                    return ObtenerTotalHorasTrabajables(rango.HorariosDeTrabajo);

            var dia = ObtenerDiaDeLaSemana(dayOfWeek);

            return dia != null ? ObtenerTotalHorasTrabajables(dia.HorariosDeTrabajo) : HorasTrabajables;
        }

        /// <summary>
        /// Método para obtener el tiempo laborable por día de la semana.
        /// </summary>
        /// <param name="rangos">Rango de fechas.</param>
        /// <param name="fecha">Fecha solicitada.</param>
        /// <param name="dayOfWeek">Día de la semana.</param>
        /// <returns>Horas laborables en el día de la semana.</returns>
        public virtual TimeSpan ObtenerHorasLaborablesPorDiaDeLaSemana(List<IRangoDeFechas> rangos, DateTime fecha, DayOfWeek dayOfWeek)
        {
            // Only the weekday schedule and the default are consulted here. Date ranges take no
            // part in this result.
            var dia = ObtenerDiaDeLaSemana(dayOfWeek);

            return dia != null ? ObtenerTotalHorasTrabajables(dia.HorariosDeTrabajo) : HorasTrabajables;
        }

        /// <summary>
        /// Método que regresa los días laborables existentes.
        /// </summary>
        /// <param name="fecha">Fecha</param>
        /// <returns>True si es día laborable.</returns>
        public virtual bool EsDiaLaborable(DateTime fecha)
        {
            TimeSpan horas = new TimeSpan();
            var enRango = false;

            foreach (var rango in RangosDeFechas)
            {
                // Every matching range overwrites the total, so when ranges overlap, the last one
                // enumerated decides. If no range holds the date, the weekday schedule or the
                // default hours decide.
                if (FechaEstaEnRango(rango, fecha))
                {
                    horas = ObtenerTotalHorasTrabajables(rango.HorariosDeTrabajo);
                    enRango = true;
                }
            }

            if (!enRango)
            {
                var dia = ObtenerDiaDeLaSemana(fecha.DayOfWeek);
                horas = dia != null ? ObtenerTotalHorasTrabajables(dia.HorariosDeTrabajo) : HorasTrabajables;
            }
           
            if (horas == TimeSpan.Zero)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Método para obtener las horas laborables de un día
        /// de la semana solicitado.
        /// </summary>
        /// <param name="dayOfWeek">Fecha, en que día de la semana cae.</param>
        /// <returns>Una lista de días de trabajo</returns>
        public virtual IDiaDeTrabajo ObtenerDiaDeLaSemana(DayOfWeek dayOfWeek)
            => (from d in HorariosDiaDeLaSemana
                where d.DiaDeSemana == dayOfWeek
                select d).SingleOrDefault();

        /// <summary>
        /// Método para vlidar si el día recibido
        /// existe ya en la base de datos como una dependencia.
        /// </summary>
        /// <param name="dia">Día que se consultará.</param>
        /// <returns>True si existe.</returns>
        public virtual bool ValidarDiaSemana(DiaDeTrabajo dia)
        {
            // This adds the day only when its weekday is not yet registered. It returns true when
            // the day was added and false when that weekday already had a schedule.
            var p = (from d in HorariosDiaDeLaSemana
                where d.DiaDeSemana == dia.DiaDeSemana
                select d).SingleOrDefault();

            if (p == null)
            {
                HorariosDiaDeLaSemana.Add(dia);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Método para llenar el objeto calendario
        /// con el formato de la vista.
        /// </summary>
        /// <param name="mesActual">Mes actual.</param>
        /// <param name="diaString">Día en que se hizo clic, 1-31.</param>
        /// <param name="sessionId">Id de la sesión-</param>
        /// <returns>El Enum del tipo de horario</returns>
        public virtual TipoDeHorario ObtieneTipoDeHorario(
            DateTime mesActual,
            string diaString,
            string sessionId)
        {
            //Validamos si el día esta vacío.
            if (diaString != string.Empty)
            {
                //Obtenemos un string de día, con un día especifico, esto
                //con el fin de entrar dentro de un rango o no.

                var dia = new DateTime(
                    mesActual.Year,
                    mesActual.Month,
                    Convert.ToInt32(diaString));

                var horasLaborables = ObtenerHorasLaborablesPorDia(dia);

                // Zero hours means the day is non-working. This covers a range or weekday schedule
                // with no time slots.
                if (horasLaborables == TimeSpan.Zero)
                {
                    return TipoDeHorario.NoTrabajable;
                }

                var horasTotales = HorasTrabajables.TotalHours;

                // A day counts as full only when its hours equal the default HorasTrabajables
                // exactly, even if a weekday schedule defines a longer day.
                if (horasLaborables.TotalHours == horasTotales)
                    return TipoDeHorario.Trabajable;

                //Calculamos el tiempo máximo laborable, sin considerar
                //el lunch y lo dividimos entre dos.
                var horas = HorasTrabajables;
                // The half day is measured against the default, not the weekday schedule. For
                // example, a 9h default gives 4.5h. The comparison is exact, so 4.4h is
                // Personalizado.
                var equivalenteMedioDia = horas.TotalHours / 2;

                //Si es igual a la división a la mitad, regresamos el enum mediaTrabajable.
                if (horasLaborables.TotalHours == equivalenteMedioDia)
                    return TipoDeHorario.MedioTrabajable;

                //Si no es ninguno de los tipos default, es un calendario.
                return TipoDeHorario.Personalizado;
            }

            // An empty day string is treated as a full working day. A non-numeric string makes
            // Convert.ToInt32 throw. A day past the month's end, such as 31 in April, makes the
            // DateTime constructor throw.
            return TipoDeHorario.Trabajable;
        }

        /// <summary>
        /// Método para validar que el rango no se empalme con un rango registrado;
        /// si se empalma, el rango registrado toma las fechas del rango recibido.
        /// </summary>
        /// <param name="rango">Rango de fechas que se valida.</param>
        /// <returns>True si no se empalma con ningún rango registrado.</returns>
        public virtual bool ValidarRangoDeFechas(IRangoDeFechas rango)
        {
            foreach (var r in RangosDeFechas)
            {
                // Only the new range's start and end are tested against each registered range. A
                // registered range lying wholly inside the new one is therefore not matched here.
                if (FechaEstaEnRango(r, rango.FechaInicio) || FechaEstaEnRango(r, rango.FechaFin))
                {
                    // Only the first registered range that matches takes the new dates, and the
                    // loop stops there. Any other overlapping ranges keep their own dates.
                    r.FechaInicio = rango.FechaInicio;
                    r.FechaFin = rango.FechaFin;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Método que agrega el rango a la lista si no se empalma con otro rango.
        /// </summary>
        /// <returns>True si el rango se agregó.</returns>
        public virtual bool ActualizaRangoDeFechas(IList<RangoDeFechas> rangos, RangoDeFechas rango)
        {
            //Validamos que no se empalme con otro rango.
            foreach (var r in rangos)
                if (FechaEstaEnRango(r, rango.FechaInicio) || FechaEstaEnRango(r, rango.FechaFin))
                    return false;

            // The range is added to the list passed in, not to RangosDeFechas.
            rangos.Add(rango);
            return true;
        }

        /// <summary>
        /// Método para buscar el rango registrado que contenga la fecha inicial o final del rango dado,
        /// asignándole las fechas del rango dado.
        /// </summary>
        /// <param name="rango">Objeto con las fechas inicial y final.</param>
        /// <returns>Si existe, regresa el rango de fecha.</returns>
        public virtual IRangoDeFechas ObtenerRangoDeFechas(IRangoDeFechas rango)
        {
            foreach (var r in RangosDeFechas)
            {
                //Comparamos si tenemos un rango de fechas registrado con la fecha inicial o final.
                if (FechaEstaEnRango(r, rango.FechaInicio) || FechaEstaEnRango(r, rango.FechaFin))
                {
                    // The matching range is changed in place and then returned, so callers receive
                    // the altered registered range, not a copy.
                    r.FechaInicio = rango.FechaInicio;
                    r.FechaFin = rango.FechaFin;
                    return r;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Método para comparar que la fecha dada esté entre el rango fecha inicial y fecha final.
        /// </summary>
        /// <remarks>
        /// Se comparan únicamente las fechas.
        /// </remarks>
        /// <param name="rangoFecha">Objeto con las fechas inicial y final.</param>
        /// <param name="dateTime">Fecha como día.</param>
        /// <returns>True si está entre el rango</returns>
        public static bool FechaEstaEnRango(IRangoDeFechas rangoFecha, DateTime dateTime)
        {
            var inicio = rangoFecha.FechaInicio;
            var fin = rangoFecha.FechaFin;

            // Both ends are inclusive and only the date parts are compared, so times of day on
            // either side never matter. A range whose start is after its end matches no date.
            return (inicio.Date <= dateTime.Date && fin.Date >= dateTime.Date);
        }

        /// <summary>
        /// Método para sumar la duración de los horarios de trabajo.
        /// </summary>
        /// <param name="horarios">Horarios con hora inicial y final.</param>
        /// <returns>Total de horas trabajables.</returns>
        private static TimeSpan ObtenerTotalHorasTrabajables(ISet<(DateTime, DateTime)> horarios)
        {
            var total = TimeSpan.Zero;

            // Each slot adds end minus start. For example, 08:00–13:00 plus 14:00–18:00 gives 9h.
            // An empty set gives zero, and a slot whose end comes before its start subtracts time.
            foreach (var horario in horarios)
                total += horario.Item2 - horario.Item1;

            return total;
        }
    }

}
