/*
 * Describes a date interval that cannot change after construction, with an inclusive membership
 * test. Static helpers snap a date back to the start of its day, week, fortnight or month for a
 * given Periodicidad. Other private helpers step a date forward by one such period.
 */
using System;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    public class Periodo
    {
        private readonly DateTime inicio;
        private readonly DateTime termino;

        public Periodo(DateTime unInicio, DateTime unTermino)
        {
            inicio = unInicio;
            termino = unTermino;
        }

        public DateTime Inicio
        {
            get { return inicio; }
        }

        public DateTime Termino
        {
            get { return termino; }
        }

        public bool Contiene(DateTime unaFecha)
        {
            // Both ends are inclusive, so a date equal to Inicio or Termino is contained.
            return inicio <= unaFecha && unaFecha <= termino;
        }

        public static DateTime AjustarFechaConPeriodo(DateTime unaFecha, Periodicidad unaPeriodicidad)
        {
            var fechaAjustada = unaFecha;
            // A Periodicidad value not listed here returns the date unchanged, as Diaria does.
            switch (unaPeriodicidad)
            {
                case Periodicidad.Diaria:
                    fechaAjustada = unaFecha;
                    break;
                case Periodicidad.Semanal:
                    // Moves back to the Sunday of the same week, keeping the time of day; for a
                    // Wednesday DayOfWeek is 3, so three days are subtracted.
                    fechaAjustada = unaFecha.AddDays(ObtenerDiaDeInicioDeSemana(unaFecha));
                    break;
                case Periodicidad.Quincenal:
                    // Builds a new DateTime, so the time of day is dropped; the 20th of a month
                    // becomes the 16th, the 9th becomes the 1st.
                    fechaAjustada = new DateTime(unaFecha.Year, unaFecha.Month, ObtenerDiaDeInicioDeQuincena(unaFecha));
                    break;
                case Periodicidad.Mensual:
                    fechaAjustada = new DateTime(unaFecha.Year, unaFecha.Month, 1);
                    break;
            }
            return fechaAjustada;
        }

        private static DateTime IncrementoDiario(DateTime unaFecha)
        {
            return unaFecha.AddDays(1);
        }

        private static DateTime IncrementoSemanal(DateTime unaFecha)
        {
            return unaFecha.AddDays(7);
        }

        /// <summary>
        /// Alternates between the 1st and the 16th: the 16th of January goes back 15 days to the
        /// 1st, then forward one month to the 1st of February, while the 1st goes forward 15 days
        /// to the 16th.
        /// </summary>
        private static DateTime IncrementoQuincenal(DateTime unaFecha)
        {
            if (unaFecha.Day != 1)
                return unaFecha.AddDays(-15).AddMonths(1);
            return unaFecha.AddDays(15);
        }

        private static DateTime IncrementoMensual(DateTime unaFecha)
        {
            return unaFecha.AddMonths(1);
        }

        private static int ObtenerDiaDeInicioDeSemana(DateTime unaFecha)
        {
            // Sunday is 0 in DayOfWeek, so the result ranges from 0 to -6 and is always added,
            // never subtracted.
            return ((int)unaFecha.DayOfWeek) * -1;
        }

        private static int ObtenerDiaDeInicioDeQuincena(DateTime unaFecha)
        {
            if (unaFecha.Day > 15)
            {
                return 16;
            }
            return 1;
        }
    }
}
