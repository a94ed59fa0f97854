/*
 * Maps dates onto four kinds of calendar period: day, week starting Sunday, half-month (1–15 and
 * 16 to month end) and month. AjustarFechaConPeriodo snaps a date to the start of its period, and
 * the other methods build on it. FechaInicioIndicePeriodo steps forward by a 1-based period index,
 * FechaFinPeriodo returns the period's last day, and PeriodosEntreFechas counts periods by
 * stepping forward one index at a time. Dates returned for the four periodicities carry no time of
 * day.
 */
using System;
using JalreRex.Commons.Data.Programacion;

namespace JalreRex.Commons.Services
{
    public class ServicioPeriodos
    {
        public static DateTime FechaInicioPeriodo(DateTime fecha, Periodicidad periodicidad)
        {
            return AjustarFechaConPeriodo(fecha, periodicidad);
        }

        /// <summary>
        /// indice is 1-based: index 1 returns the start of the period containing
        /// fechaInicialPeriodos, and index 2 returns the next period's start.
        /// </summary>
        public static DateTime FechaInicioIndicePeriodo(DateTime fechaInicialPeriodos, int indice, Periodicidad periodicidad)
        {
            var fechaBase = FechaInicioPeriodo(fechaInicialPeriodos, periodicidad);
            var resultado = fechaBase;
            switch (periodicidad)
            {
                case Periodicidad.Diario:
                    resultado = fechaBase.AddDays(indice - 1);
                    break;
                case Periodicidad.Semanal:
                    resultado = fechaBase.AddDays((indice - 1) * 7);
                    break;
                case Periodicidad.Quincenal:
                    DateTime fechaFinalAnterior;
                    DateTime fechaFinVisible;
                    // A base on the 16th is first moved back to day 1 of its month. Odd indices
                    // then land on a 16th and even indices on a day 1: index 1 gives the same
                    // 16th, index 2 the 1st of the next month, and index 3 that month's 16th.
                    if (fechaBase.Day != 1)
                    {
                        fechaFinalAnterior = fechaBase.AddDays(-15);
                        fechaFinalAnterior = fechaFinalAnterior.AddMonths(indice / 2);
                        fechaFinVisible = fechaFinalAnterior.AddDays((indice % 2) * 15);
                    }
                    else
                    {
                        // From day 1 the code adds (indice - 1) / 2 whole months, plus 15 days for
                        // even indices. Index 2 gives the 16th, and index 3 gives the 1st of the
                        // next month.
                        fechaFinalAnterior = fechaBase.AddMonths((indice - 1) / 2);
                        fechaFinVisible = fechaFinalAnterior.AddDays((((indice - 1) % 2)) * 15);
                    }
                    resultado = fechaFinVisible;
                    break;
                case Periodicidad.Mensual:
                    resultado = fechaBase.AddMonths(indice - 1);
                    break;
            }
            return resultado;
        }

        public static DateTime FechaFinalIndicePeriodo(DateTime fechaInicialPeriodos, int indice, Periodicidad periodicidad)
        {
            var fechaBase = FechaInicioIndicePeriodo(fechaInicialPeriodos, indice, periodicidad);
            return FechaFinPeriodo(fechaBase, periodicidad);
        }

        public static DateTime FechaFinPeriodo(DateTime fechaInicioPeriodo, Periodicidad periodicidad)
        {
            var resultado = fechaInicioPeriodo;
            // The input is normalized first, so any date inside a period yields the same inclusive
            // last day. resultado keeps the raw input only when no case matches.
            fechaInicioPeriodo = ServicioPeriodos.FechaInicioPeriodo(fechaInicioPeriodo, periodicidad);
            switch (periodicidad)
            {
                case Periodicidad.Diario:
                    resultado = fechaInicioPeriodo;
                    break;
                case Periodicidad.Semanal:
                    resultado = fechaInicioPeriodo.AddDays(6);
                    break;
                case Periodicidad.Quincenal:
                    DateTime fechaInicioPeriodoFin;
                    // For a second half the code goes back to day 1, forward one month and back
                    // one day, which gives the month's last day (28–31). A first half ends on the
                    // 15th.
                    if (fechaInicioPeriodo.Day != 1)
                    {
                        var fechaFinalAnterior = fechaInicioPeriodo.AddDays(-15);
                        fechaFinalAnterior = fechaFinalAnterior.AddMonths(1);
                        fechaInicioPeriodoFin = fechaFinalAnterior.AddDays(-1);
                    }
                    else
                    {
                        fechaInicioPeriodoFin = fechaInicioPeriodo.AddDays(14);
                    }
                    resultado = fechaInicioPeriodoFin;
                    break;
                case Periodicidad.Mensual:
                    var fechaFin = fechaInicioPeriodo.AddMonths(1);
                    resultado = fechaFin.AddDays(-1);
                    break;
            }
            return resultado;
        }

        public static int PeriodosEntreFechas(Periodicidad periodicidad, DateTime FechaInicio, DateTime FechaFin)
        {
            // Equal dates are allowed and count as one period.
            if (FechaFin < FechaInicio)
            {
                throw new ArgumentOutOfRangeException("Fechas incorrectas");
            }

            var inicioPrimerPeriodo = FechaInicioPeriodo(FechaInicio, periodicidad);
            var inicioUltimoPeriodo = FechaInicioPeriodo(FechaFin, periodicidad);

            var inicioIndicePeriodo = inicioPrimerPeriodo;
            var contadorPeriodos = 0;
            while (inicioIndicePeriodo <= inicioUltimoPeriodo)
            {
                contadorPeriodos++;
                // Index 2 from a period start is exactly the next period's start, so the loop
                // counts both the first and the last period. For example, half-months from day 20
                // to day 3 of the next month visit the starts 16 and 1, which gives 2.
                inicioIndicePeriodo = FechaInicioIndicePeriodo(inicioIndicePeriodo, 2, periodicidad);
            }
            return contadorPeriodos;
        }

        public static DateTime AjustarFechaConPeriodo(DateTime unaFecha, Periodicidad unaPeriodicidad)
        {
            var fecha = unaFecha.Date;
            switch (unaPeriodicidad)
            {
                case Periodicidad.Diario:
                    fecha = fecha;
                    break;

                case Periodicidad.Semanal:
                    // DayOfWeek is 0 for Sunday, so the negative offset moves back to the
                    // preceding Sunday, or leaves a Sunday unchanged.
                    fecha = fecha.AddDays(ObtenerDiaDeInicioDeSemana(fecha));
                    break;

                case Periodicidad.Quincenal:
                    fecha = new DateTime(fecha.Year, fecha.Month, ObtenerDiaDeInicioDeQuincena(fecha));
                    break;

                case Periodicidad.Mensual:
                    fecha = new DateTime(fecha.Year, fecha.Month, 1);
                    break;
            }
            return fecha;
        }

        private static int ObtenerDiaDeInicioDeSemana(DateTime unaFecha)
        {
            return ((int)unaFecha.DayOfWeek) * -1;
        }

        private static int ObtenerDiaDeInicioDeQuincena(DateTime unaFecha)
        {
            // Days 1–15 form the first half-month, and day 16 onward forms the second.
            if (unaFecha.Day > 15)
                return 16;

            return 1;
        }
    }
}
