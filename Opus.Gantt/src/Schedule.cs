using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.Gantt
{
    /// <summary>
    /// Calendario de tiempo laborable: el horario general, el de cada día de la semana que difiere de él y el de
    /// las fechas de excepción. Mide en horas de trabajo el tiempo entre dos fechas y halla la fecha a la que se
    /// llega trabajando un número de horas.
    /// </summary>
    public class Schedule
    {
        /// <summary>Días que se recorren como máximo buscando tiempo laborable, para un calendario sin días laborables.</summary>
        private const int MaxDias = 36600;

        private readonly DaytimeInterval[] horarioGeneral;
        private readonly IDictionary<DayOfWeek, DaytimeInterval[]> semana;
        private readonly IDictionary<DateTime, DaytimeInterval[]> excepciones;

        public Schedule(DaytimeInterval[] horarioGeneral, IDictionary<DayOfWeek, DaytimeInterval[]> semana, IDictionary<DateTime, DaytimeInterval[]> excepciones)
        {
            this.horarioGeneral = horarioGeneral ?? DaytimeInterval.NonWorkingDay;
            this.semana = semana ?? new Dictionary<DayOfWeek, DaytimeInterval[]>();
            this.excepciones = excepciones ?? new Dictionary<DateTime, DaytimeInterval[]>();
        }

        /// <summary>Tramos de trabajo de un día.</summary>
        public DaytimeInterval[] GetIntervals(DateTime dia)
        {
            if (excepciones.TryGetValue(dia.Date, out DaytimeInterval[] tramos) || semana.TryGetValue(dia.DayOfWeek, out tramos))
                return tramos;
            return horarioGeneral;
        }

        /// <summary>Horas de trabajo de un día.</summary>
        public double GetWorkingDayDuration(DateTime dia)
        {
            return GetIntervals(dia).Sum(t => t.Duration);
        }

        public bool IsWorkingDay(DateTime dia)
        {
            return GetWorkingDayDuration(dia) > 0;
        }

        /// <summary>Horas de trabajo entre dos fechas (cero si la segunda no es posterior).</summary>
        public double GetWork(DateTime inicio, DateTime fin)
        {
            double horas = 0;
            for (DateTime dia = inicio.Date; dia <= fin; dia = dia.AddDays(1))
            {
                foreach (DaytimeInterval tramo in GetIntervals(dia))
                {
                    DateTime desde = Max(dia.AddHours(tramo.Start), inicio);
                    DateTime hasta = Min(dia.AddHours(tramo.End), fin);
                    if (hasta > desde)
                        horas += (hasta - desde).TotalHours;
                }
            }
            return horas;
        }

        /// <summary>
        /// Horas de trabajo entre dos fechas, sin las interrupciones (horas de trabajo desde el inicio en que empieza
        /// cada una, y cuántas dura).
        /// </summary>
        public double GetWork(DateTime inicio, DateTime fin, IDictionary<double, double> interrupciones)
        {
            double horas = GetWork(inicio, fin);
            double transcurrido = horas;
            foreach (var interrupcion in Ordenadas(interrupciones))
            {
                if (interrupcion.Key < transcurrido)
                    horas -= Math.Min(interrupcion.Value, transcurrido - interrupcion.Key);
            }
            return Math.Max(horas, 0);
        }

        /// <summary>Fecha a la que se llega trabajando las horas dadas desde el inicio.</summary>
        public DateTime GetFinish(DateTime inicio, double trabajo)
        {
            if (trabajo <= 0)
                return inicio;
            double restante = trabajo;
            DateTime dia = inicio.Date;
            for (int n = 0; n < MaxDias; n++, dia = dia.AddDays(1))
            {
                foreach (DaytimeInterval tramo in GetIntervals(dia).OrderBy(t => t.Start))
                {
                    DateTime desde = Max(dia.AddHours(tramo.Start), inicio);
                    DateTime hasta = dia.AddHours(tramo.End);
                    if (hasta <= desde)
                        continue;
                    double disponible = (hasta - desde).TotalHours;
                    if (restante <= disponible)
                        return desde.AddHours(restante);
                    restante -= disponible;
                }
            }
            throw new InvalidOperationException("El calendario no tiene tiempo laborable.");
        }

        /// <summary>Como GetFinish, alargado por las interrupciones que caen antes del fin del trabajo.</summary>
        public DateTime GetFinish(DateTime inicio, double trabajo, IDictionary<double, double> interrupciones)
        {
            double total = trabajo;
            foreach (var interrupcion in Ordenadas(interrupciones))
            {
                if (interrupcion.Key < trabajo)
                    total += interrupcion.Value;
            }
            return GetFinish(inicio, total);
        }

        /// <summary>Primer momento laborable a partir de la fecha dada.</summary>
        public DateTime GetStart(DateTime fecha)
        {
            DateTime dia = fecha.Date;
            for (int n = 0; n < MaxDias; n++, dia = dia.AddDays(1))
            {
                foreach (DaytimeInterval tramo in GetIntervals(dia).OrderBy(t => t.Start))
                {
                    if (dia.AddHours(tramo.End) > fecha && tramo.Duration > 0)
                        return Max(dia.AddHours(tramo.Start), fecha);
                }
            }
            throw new InvalidOperationException("El calendario no tiene tiempo laborable.");
        }

        /// <summary>Fecha desde la que, trabajando las horas dadas, se llega a la fecha dada.</summary>
        public DateTime GetPastDate(DateTime fecha, double trabajo)
        {
            if (trabajo <= 0)
                return fecha;
            double restante = trabajo;
            DateTime dia = fecha.Date;
            for (int n = 0; n < MaxDias; n++, dia = dia.AddDays(-1))
            {
                foreach (DaytimeInterval tramo in GetIntervals(dia).OrderByDescending(t => t.Start))
                {
                    DateTime desde = dia.AddHours(tramo.Start);
                    DateTime hasta = Min(dia.AddHours(tramo.End), fecha);
                    if (hasta <= desde)
                        continue;
                    double disponible = (hasta - desde).TotalHours;
                    if (restante <= disponible)
                        return hasta.AddHours(-restante);
                    restante -= disponible;
                }
            }
            throw new InvalidOperationException("El calendario no tiene tiempo laborable.");
        }

        private static IEnumerable<KeyValuePair<double, double>> Ordenadas(IDictionary<double, double> interrupciones)
        {
            return interrupciones == null ? Enumerable.Empty<KeyValuePair<double, double>>() : interrupciones.OrderBy(i => i.Key);
        }

        private static DateTime Max(DateTime a, DateTime b) => a > b ? a : b;

        private static DateTime Min(DateTime a, DateTime b) => a < b ? a : b;
    }
}
