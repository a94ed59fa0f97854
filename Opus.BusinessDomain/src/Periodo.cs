/*
 * Represents a closed date interval and splits a date range into consecutive intervals of a chosen
 * periodicity. ObtenerPeriodos passes both ends through ServicioPeriodos.AjustarFechaConPeriodo,
 * then walks from the adjusted start, adding one Periodo per step and advancing with the matching
 * increment helper. MapeaTipoDeEscalaAPeriodicidad turns a distribution scale into the periodicity
 * this walk takes.
 */
using System;
using System.Collections.Generic;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services;

namespace Opus.BusinessDomain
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

        public DateTime Inicio { get { return inicio; } }
        public DateTime Termino { get { return termino; } }

        public static List<Periodo> ObtenerPeriodos(Rango<DateTime> unIntervalo, Periodicidad unaPeriodicidad)
        {
            var retVal = new List<Periodo>();

            DateTime inicioAjustado = ServicioPeriodos.AjustarFechaConPeriodo(unIntervalo.Inferior, unaPeriodicidad);
            DateTime terminoAjustado = ServicioPeriodos.AjustarFechaConPeriodo(unIntervalo.Superior, unaPeriodicidad);

            DateTime aux = inicioAjustado;
            // Only a period's start is checked, so the last period may end after terminoAjustado;
            // if the adjusted start is later than the adjusted end, the list is empty. Only the
            // four cases below move aux, so unaPeriodicidad must be one of them.
            while (aux <= terminoAjustado)
            {
                switch (unaPeriodicidad)
                {
                    case Periodicidad.Diaria:
                        retVal.Add(new Periodo(aux, aux));
                        aux = IncrementoDiario(aux);
                        break;
                    case Periodicidad.Semanal:
                        // Weekly periods span seven days inclusive, start plus six, and the next
                        // begins the day after.
                        retVal.Add(new Periodo(aux, aux.AddDays(6)));
                        aux = IncrementoSemanal(aux);
                        break;
                    case Periodicidad.Quincenal:
                        {
                            DateTime termino = IncrementoQuincenal(aux);
                            // The end is the day before the next start, so periods touch without
                            // overlapping, e.g. a start of 1 Jan gives 1–15 Jan, then 16–31 Jan.
                            retVal.Add(new Periodo(aux, termino.AddDays(-1)));
                            aux = termino;
                            break;
                        }
                    case Periodicidad.Mensual:
                        {
                            DateTime termino = IncrementoMensual(aux);
                            // AddMonths keeps the day number, clamped to the target month's
                            // length; a start of 1 Mar gives 1–31 Mar, then 1–30 Apr.
                            retVal.Add(new Periodo(aux, termino.AddDays(-1)));
                            aux = termino;
                            break;
                        }
                }
            }

            return retVal;
        }

        public bool Contiene(DateTime unaFecha)
        {
            // Both ends are inclusive and full DateTime values are compared, so a daily period,
            // whose start equals its end, contains only that exact instant.
            return inicio <= unaFecha && unaFecha <= termino;
        }

        /// <summary>
        /// Incremento Diario
        /// </summary>
        /// <param name="unaFecha">Fecha a incrementar</param>
        /// <returns>Fecha Incrementada</returns>
        private static DateTime IncrementoDiario(DateTime unaFecha)
        {
            return unaFecha.AddDays(1);
        }

        /// <summary>
        /// Incremento Semanal
        /// </summary>
        /// <param name="unaFecha">Fecha a incrementar</param>
        /// <returns>Fecha Incrementada</returns>
        private static DateTime IncrementoSemanal(DateTime unaFecha)
        {
            return unaFecha.AddDays(7);
        }

        /// <summary>
        /// Incremento Quincenal
        /// </summary>
        /// <param name="unaFecha">Fecha a incrementar</param>
        /// <returns>Fecha Incrementada</returns>
        private static DateTime IncrementoQuincenal(DateTime unaFecha)
        {
            // From day 1 the next half starts 15 days later; from any other day it steps back 15
            // days and forward one month, so 16 Feb becomes 1 Mar, giving a 16–28 Feb or 16–29 Feb
            // half.
            if (unaFecha.Day != 1)
            {
                return unaFecha.AddDays(-15).AddMonths(1);
            }
            else
            {
                return unaFecha.AddDays(15);
            }
        }

        /// <summary>
        /// Incremento Mensual
        /// </summary>
        /// <param name="unaFecha">Fecha a incrementar</param>
        /// <returns>Fecha Incrementada</returns>
        private static DateTime IncrementoMensual(DateTime unaFecha)
        {
            return unaFecha.AddMonths(1);
        }

        public static Periodicidad MapeaTipoDeEscalaAPeriodicidad(TipoDeEscalaDistribucion escala)
        {
            switch (escala)
            {
                case TipoDeEscalaDistribucion.Dia:
                    return Periodicidad.Diaria;
                case TipoDeEscalaDistribucion.Semana:
                    return Periodicidad.Semanal;
                case TipoDeEscalaDistribucion.Quincena:
                    return Periodicidad.Quincenal;
                case TipoDeEscalaDistribucion.Mes:
                    return Periodicidad.Mensual;
                default:
                    // Any other scale throws, with Periodo as the parameter name.
                    throw new ArgumentOutOfRangeException("Periodo", "Escala fuera de rango de periodicidad");
            }
        }
    }
}
