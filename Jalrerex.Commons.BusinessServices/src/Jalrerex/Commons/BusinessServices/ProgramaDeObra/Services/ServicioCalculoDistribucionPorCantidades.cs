/*
 * Spreads a schedule row's programmed quantity over calendar days and rolls the daily amounts up
 * into monthly, fortnightly and weekly dictionaries, all stored on the row itself. Leaf rows get
 * their daily amounts in one of three ways: spread evenly by working hours through
 * CalculaDistribuciones, derived from a yield rate in CalculaFechaFinSegunRendimiento, or
 * redistributed for one edited period in ActualizaDistribucionPorEdicion. An edit on a grouping
 * row is pushed down to its children as a percentage. The daily dictionary must be complete before
 * CompletaDistribuciones builds the coarser ones. RecalculaDistribucionesAgrupadorPadre then
 * rebuilds each ancestor group from its children's amounts converted to money. Truncation
 * leftovers are moved onto one final entry by CompensarUltimoElemento, so that the entries add up
 * to the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using JalreRex.Commons.Services;
using Opus.Gantt;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services
{
    /// <summary>
    /// Keeps no per-row state: every result is written into the row passed to each method. The
    /// calendar, the schedule and the precision settings are fixed when the object is built.
    /// </summary>
    public class ServicioCalculoDistribucionPorCantidades<TProgramable,TVinculo, TComponenteDeProgramable>
        where TProgramable : class, IProgramable<TProgramable, TVinculo, TComponenteDeProgramable>
        where TVinculo : class, IVinculo<TProgramable, TVinculo, TComponenteDeProgramable>
        where TComponenteDeProgramable : IComponenteDeProgramable
    {
        #region Campos
        /// <summary>
        /// Cost precision, passed only to the money conversion when group rows are rebuilt.
        /// </summary>
        private int decimalesCostos;
        /// <summary>
        /// Number of decimals that daily amounts and period totals are truncated to, never rounded.
        /// </summary>
        private int decimalesCantidades;
        /// <summary>
        /// Hours in a working day. It is the divisor in the yield calculation and when computing
        /// DiasTrabajables, and both places turn a zero value into a zero result.
        /// </summary>
        private int horasJornada;
        /// <summary>
        /// Source of the working hours for a given date, used by every per-day loop below.
        /// </summary>
        private Calendario calendario;
        /// <summary>
        /// Supplies the total work between two dates, with or without a row's interruptions, and
        /// the working-day duration used to find the last day that receives leftovers.
        /// </summary>
        private Schedule schedule;
        #endregion

        /// <summary>
        /// Nothing is validated here, so a null schedule or calendar only fails when a method first
        /// uses it.
        /// </summary>
        public ServicioCalculoDistribucionPorCantidades(Schedule schedule, Calendario calendario, int decimalesCostos, int decimalesCantidades,int horasJornada)
        {
            this.decimalesCostos = decimalesCostos;
            this.decimalesCantidades = decimalesCantidades;
            this.horasJornada = horasJornada;
            this.schedule = schedule;
            this.calendario = calendario;
        }
        /// <summary>
        /// Calcula las distribuciones para un renglon de acuerdo a las fechas que se le pasan
        /// </summary>
        /// <param name="renglon">renglon sobre el cual se calculara</param>
        /// <param name="diaInicio">fecha de inicio de la distribucion</param>
        /// <param name="diaFin">fecha de fin de la distribucion</param>
        /// <param name="cantidadPorDistribuir">cantidad que se distribuira</param>
        public virtual void CalculaDistribuciones(TProgramable renglon, DateTime diaInicio, DateTime diaFin, decimal cantidadPorDistribuir)
        {
            // A grouping row has no distribution of its own; RecalculaDistribucionesAgrupador
            // builds it from its children.
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                return;

            // The daily amounts must be built first, because CompletaDistribuciones derives the
            // monthly, fortnightly and weekly totals from CantidadesPorDia.
            GenerarDistribucionDiaria(renglon, diaInicio, diaFin, cantidadPorDistribuir);
            CompletaDistribuciones(renglon);
            renglon.CantidadesDistribuidas = true;
            // GenerarDistribucionDiaria reads this value on the next call. A zero here forces a
            // fresh spread, while a non-zero value lets the existing daily data be kept when the
            // number of days still matches.
            renglon.CantidadProgramadaAnterior = renglon.CantidadProgramada;
        }

        /// <summary>
        /// Genera la distribucion diaria dependiendo de las caracteristicas del renglon y las fechas de distribucion
        /// </summary>
        /// <param name="renglon"></param>
        /// <param name="diaInicio"></param>
        /// <param name="diaFin"></param>
        /// <param name="cantidadPorDistribuir"></param>
        private void GenerarDistribucionDiaria(TProgramable renglon, DateTime diaInicio, DateTime diaFin, decimal cantidadPorDistribuir)
        {
            // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to the
            // even number, so 2.5 calendar days becomes 2 and 3.5 becomes 4.
            int numeroDias = Convert.ToInt32(renglon.DiasCalendario);
            // Rows that have not been edited by hand start from four empty dictionaries, so old
            // amounts are discarded. Edited rows keep theirs, and later steps only replace the
            // days they touch.
            if (!renglon.DistribucionesEditadas)
            {
                renglon.CantidadesPorDia = new Dictionary<DateTime, decimal>();
                renglon.DistribucionSemanal = new Dictionary<DateTime, decimal>();
                renglon.DistribucionQuincenal = new Dictionary<DateTime, decimal>();
                renglon.DistribucionMensual = new Dictionary<DateTime, decimal>();
            }

            // A single-day row receives its whole CantidadProgramada on its start date, and
            // cantidadPorDistribuir and the given dates are ignored.
            if (numeroDias == 1)
            {
                DistribuyeUnDia(renglon);
                return;
            }

            // The quantity is spread again only when there is no daily data, when the number of
            // entries differs from the calendar days, when the previous quantity is zero, or when
            // the row was never distributed. Example: a 5-day row with 5 stored days, a previous
            // quantity of 10 and the flag set is left untouched.
            if (renglon.CantidadesPorDia.Count == 0 || renglon.CantidadesPorDia.Count != numeroDias || renglon.CantidadProgramadaAnterior == 0 || !renglon.CantidadesDistribuidas)
            {
                // A day count of zero or less, possible after the rounding above, makes the callee
                // return without changes.
                DistribuirCantidadUniformemente(renglon, numeroDias, diaInicio, diaFin,cantidadPorDistribuir);
            }
        }


        /// <summary>
        /// Metodo que asigna toda la cantidad programada al día de inicio del renglon.
        /// </summary>
        /// <param name="renglon"></param>
        private void DistribuyeUnDia(TProgramable renglon)
        {
            // Clearing first is required because Add throws on a key that is already present.
            renglon.CantidadesPorDia.Clear();
            // The date-only key keeps the start time from creating an entry that differs from
            // midnight keys.
            renglon.CantidadesPorDia.Add(renglon.FechaInicio.Date, renglon.CantidadProgramada);
        }

        /// <summary>
        /// Metodo que añade un valor uniforme a cada día dependiendo el número de días.
        /// </summary>
        /// <param name="renglon"></param>
        /// <param name="numeroDias"></param>
        /// <param name="diaInicio"></param>
        /// <param name="diaFin"></param>
        /// <param name="cantidadPorDistribuir"></param>
        private void DistribuirCantidadUniformemente(TProgramable renglon, int numeroDias, DateTime diaInicio, DateTime diaFin, decimal cantidadPorDistribuir)
        {
            // With no days to fill, the daily dictionary is left exactly as it was.
            if (numeroDias <= 0)
                return;

            ObtenerDuracion(renglon);
            // Only unedited rows are cleared here. The days of an edited row stay, and
            // DistribuyeUnPeriodo adds one entry per day of the range.
            if (!renglon.DistribucionesEditadas)
                renglon.CantidadesPorDia.Clear();

            // Spreads cantidadPorDistribuir over the given range in proportion to each day's
            // working hours, and puts the leftover on the last working day.
            DistribuyeUnPeriodo(renglon, diaInicio, diaFin,cantidadPorDistribuir,true);
        }

        /// <summary>
        /// Calcula la fecha de fin segun el rendimiento, y distribuye la cantidad segun la capacidad o rendimiento que se calcule
        /// </summary>
        /// <param name="renglon">Renglon que posee los datos para hacer el calculo</param>
        /// <param name="rendimiento">Rendimiento con el que se calcula la duracion</param>
        /// <param name="tipoDeComponente">Si es equipo, la duracion ya esta en horas</param>
        /// <returns>La fecha calculada en base a el rendimiento</returns>
        public DateTime CalculaFechaFinSegunRendimiento(TProgramable renglon, decimal rendimiento,TipoDeComponenteDeProgramable tipoDeComponente)
        {
            decimal cantidadRenglon = renglon.Cantidad;
            DateTime fechaInicio = renglon.FechaInicio;
            // Zero yield gives zero duration, so the loop below never runs and no days are added.
            // Otherwise the inverse of the yield and the row quantity go to
            // CalculoDeRendimientosService.
            decimal duracion = rendimiento == decimal.Zero ? decimal.Zero :CalculoDeRendimientosService.CalculaCantidadUComponente(decimal.One / rendimiento ,cantidadRenglon);
            decimal horasLaborablesPorDia = horasJornada;
            // For components other than equipment the duration is multiplied by the hours in a
            // working day to get hours. Equipment durations are used as they are.
            decimal duracionTotalEnHoras = tipoDeComponente != TipoDeComponenteDeProgramable.Equipo ? duracion * horasLaborablesPorDia : duracion;
            decimal horasAcumuladas = default(decimal);
            DateTime diaAEvaluar = fechaInicio;
            var resultado = diaAEvaluar.Date;
            var acumuladorPorCompensar = duracionTotalEnHoras;
            
            TimeSpan horasLaborablesPorDiaCalend;
            // Walks forward one day at a time from the start date, adding that day's calendar
            // hours until the total is reached. Days with zero hours still get an entry of zero.
            // Example: 20 hours with 8-hour days takes three days (8, 16, 24).
            while (horasAcumuladas < duracionTotalEnHoras)
            {
                horasLaborablesPorDiaCalend = TimeSpan.Zero;
                horasLaborablesPorDiaCalend = calendario.ObtenerHorasLaborablesPorDia(resultado);
                horasAcumuladas += (decimal)horasLaborablesPorDiaCalend.TotalHours;
                // A full day gets exactly rendimiento and shorter days a proportional share.
                // Example: with a working day of 8 hours, a 4-hour day gets half the yield. Only
                // the whole-hour part of the day's span is used.
                var cantidadPorDia = horasLaborablesPorDia == decimal.Zero ? decimal.Zero : 
                                ( rendimiento) * ( (decimal)horasLaborablesPorDiaCalend.Hours / horasLaborablesPorDia);
                
                // Add throws on a date that already exists, so these dates must not be in
                // CantidadesPorDia before the call.
                renglon.CantidadesPorDia.Add(resultado.Date, cantidadPorDia);

                resultado = resultado.AddDays(1);
                // Subtracts each day's hours only while the remaining amount is at least one
                // working day. The part below a full day stays and decides the end time. Example:
                // 20 hours with 8-hour days goes 20, 12, 4, and 4 remains.
                if (acumuladorPorCompensar >= horasLaborablesPorDia)
                    acumuladorPorCompensar -= (decimal)horasLaborablesPorDiaCalend.TotalHours;
            }

            // Setting both flags keeps a later CalculaDistribuciones from clearing these
            // yield-based days.
            renglon.CantidadesDistribuidas = true;
            renglon.DistribucionesEditadas = true;
            // The last date is reset to CantidadProgramada minus the sum of the other days, so the
            // daily total follows the programmed quantity rather than the yield.
            CompensarUltimoElemento(renglon.CantidadesPorDia, null, renglon.CantidadProgramada);

            // resultado is one day past the last counted day, so each branch steps back to that
            // day. The end is set to 23:00 when nothing remains or more than half a working day
            // remains, and to 12:00 otherwise. Example: 4 hours left with 8-hour days is not more
            // than 4, so the end is 12:00.
            if (acumuladorPorCompensar == 0M) resultado = resultado.AddDays(-1).Date.AddHours(23);
            else if (acumuladorPorCompensar > horasLaborablesPorDia / 2) resultado = resultado.Date.AddDays(-1).AddHours(23);
            else resultado = resultado.Date.AddDays(-1).AddHours(12);

            return resultado;
        }

        /// <summary>
        /// Metodo que actualiza la distribucion a partir del valor actualizado por su ascendiente.
        /// </summary>
        /// <param name="renglon"></param>
        /// <param name="valor"></param>
        /// <param name="valorAnterior"></param>
        /// <param name="fechaInicio"></param>
        /// <param name="fechaFin"></param>
        public void ActualizaDistribucionAgrupadorPorEdicion(TProgramable renglon, decimal valor, decimal valorAnterior, DateTime fechaInicio, DateTime fechaFin)
        {
            renglon.CantidadesDistribuidas = true;
            // valor is applied as a percentage of each activity child's total quantity, and the
            // recursion reaches grandchildren too.
            ActualizaPorcentajesHijos(renglon, fechaInicio, fechaFin, valor, valorAnterior);
            // The rebuild starts at the parent of renglon and climbs to the top-level row.
            RecalculaDistribucionesAgrupadorPadre(renglon.RenglonPadre);
        }

        /// <summary>
        /// Actualiza los hijos de un renglon agrupador a partir de un porcentaje
        /// Debido a que este devuelve porcentaje y lo multiplica por la cantidad de cada uno
        /// no se requiere guardar el porcentaje anterior.
        /// </summary>
        /// <param name="renglon"></param>
        /// <param name="diaInicio"></param>
        /// <param name="fechaFin"></param>
        /// <param name="porcentaje"></param>
        /// <param name="antPorcentaje"></param>
        private void ActualizaPorcentajesHijos(TProgramable renglon, DateTime diaInicio, DateTime fechaFin, decimal porcentaje, decimal antPorcentaje)
        {
            // Activity children receive the new amount directly. Any other child is a group and is
            // processed recursively with the same percentage and dates before its own totals are
            // updated below.
            foreach (TProgramable renglonHijo in renglon.RenglonesHijos)
            {
                TProgramable renglonHijoAActualizar = renglonHijo;
                DateTime primerDiaPeriodo = diaInicio.Date;
                if (renglonHijoAActualizar.TipoRenglonPrograma == TipoRenglonPrograma.Actividad)
                {
                    // Example: Cantidad 200 at 10 percent gives 20. With 50 already programmed and
                    // 30 of it inside the range, the net result is 50 + 20 - 30 = 40, because the
                    // days in the range are zeroed and subtracted next.
                    decimal nuevaCantEnActividad = renglonHijoAActualizar.Cantidad * (porcentaje / 100);
                    renglonHijoAActualizar.CantidadProgramada += nuevaCantEnActividad;
                    // Sum of the calendar working hours from diaInicio through fechaFin. It
                    // becomes the denominator of the hourly rate in DistribuyePeriodo.
                    double duracion = ObtenerDuracion(diaInicio, fechaFin);
                    for (var i = diaInicio.Date; i <= fechaFin.Date; i = i.AddDays(1))
                    {
                        if (renglonHijoAActualizar.CantidadesPorDia.ContainsKey(i))
                        {
                            renglonHijoAActualizar.CantidadProgramada -= renglonHijoAActualizar.CantidadesPorDia[i];
                            renglonHijoAActualizar.CantidadesPorDia[i] = 0;
                        }
                    }

                    // DistribuyePeriodo removes the zeroed days again, spreads the new amount by
                    // hours, and reconciles the last working day against the child's whole
                    // CantidadProgramada.
                    DistribuyePeriodo(renglonHijoAActualizar, (decimal)duracion, primerDiaPeriodo, fechaFin, nuevaCantEnActividad,true);
                }
                else
                {
                    ActualizaPorcentajesHijos(renglonHijoAActualizar, diaInicio, fechaFin, porcentaje, antPorcentaje);
                }

                //apunta a la misma referencia porlo que no hay que copiarlo en el arbol

                renglonHijoAActualizar.TotalProgramado = 0;
                // The total is recomputed from quantity and unit price for activity and group
                // children alike.
                renglonHijoAActualizar.TotalProgramado = renglonHijoAActualizar.CantidadProgramada * renglonHijoAActualizar.PrecioUnitario;
                // A child that is already programmed and does not end after fechaFin keeps its
                // dates, effort and coarser dictionaries. A child that ends later is cut back to
                // fechaFin. An unprogrammed child gets the full range.
                if (!(renglonHijoAActualizar.FechaFin.Date > fechaFin) && renglonHijoAActualizar.EstaProgramada) continue;

                // Only children that were never programmed take the new start. Programmed ones
                // keep their own start.
                if (!renglonHijoAActualizar.EstaProgramada) renglonHijoAActualizar.FechaInicio = diaInicio;
                renglonHijoAActualizar.FechaFin = fechaFin;
                renglonHijoAActualizar.EstaProgramada = true;
                renglonHijoAActualizar.CantidadesDistribuidas = true;
                // Effort is the schedule's work between the new dates, with this child's
                // interruptions excluded.
                renglonHijoAActualizar.Esfuerzo = schedule.GetWork(renglonHijoAActualizar.FechaInicio, renglonHijoAActualizar.FechaFin, renglonHijoAActualizar.Interrupciones);
                ((IProgramable<TProgramable, TVinculo, TComponenteDeProgramable>)renglonHijoAActualizar).DiasCalendario = (decimal)(renglonHijoAActualizar.FechaFin.Date.AddDays(1) - renglonHijoAActualizar.FechaInicio.Date).TotalDays;
                // Working days are the plain schedule work, without interruptions, divided by the
                // hours in a working day. The result is zero when that divisor is zero.
                decimal dias = horasJornada == 0 ? 0 : Convert.ToDecimal((schedule.GetWork(renglonHijoAActualizar.FechaInicio, renglonHijoAActualizar.FechaFin) / horasJornada));
                // Rounded up to the next half day: 3.2 becomes 3.5, and 3.5 stays as it is.
                renglonHijoAActualizar.DiasTrabajables = Techo(dias, (decimal)0.5);
                if (renglonHijoAActualizar.TipoRenglonPrograma == TipoRenglonPrograma.Actividad)
                    CompletaDistribuciones(renglonHijoAActualizar);
                // Remanente is the part of the total quantity that has not been programmed yet.
                renglonHijoAActualizar.Remanente = renglonHijoAActualizar.Cantidad - renglonHijoAActualizar.CantidadProgramada;
                renglonHijoAActualizar.DistribucionesEditadas = true;
                // The parent is marked as edited too, so its unedited-row resets are skipped
                // later.
                renglon.DistribucionesEditadas = true;
            }
        }

        



        /// <summary>
        /// Replaces the amount of one edited period, such as a week cell, with a new value. It then
        /// spreads that value over the days the period shares with the row and updates the coarser
        /// totals and every ancestor group.
        /// </summary>
        public void ActualizaDistribucionPorEdicion(TProgramable renglon, decimal valor, decimal valorAnterior, DateTime fechaIniPeriodo, DateTime fechaFinPeriodo)
        {
            decimal nuevaCantEnActividad = valor;
            decimal cantidadAnterior = valorAnterior;
            renglon.CantidadProgramadaAnterior = renglon.CantidadProgramada;
            // Example: programmed 100, the period previously held 20 and the new value is 35,
            // giving 100 - 20 + 35 = 115.
            renglon.CantidadProgramada = renglon.CantidadProgramada - cantidadAnterior + nuevaCantEnActividad;
            renglon.TotalProgramado = renglon.CantidadProgramada * renglon.PrecioUnitario;

            // Clips the period to the row: the start is the later of the two starts and the end is
            // the earlier of the two ends. Example: a Monday-to-Sunday period on a row starting
            // Wednesday becomes Wednesday to Sunday.
            var primerDiaPeriodo = fechaIniPeriodo > renglon.FechaInicio ? fechaIniPeriodo : renglon.FechaInicio;
            var ultimoDiaPeriodo = fechaFinPeriodo < renglon.FechaFin ? fechaFinPeriodo : renglon.FechaFin;
            var duracion = (decimal)ObtenerDuracion(primerDiaPeriodo, ultimoDiaPeriodo);

            //Si la fecha de inicio de la actividad es mayor a la fecha de inicio del periodo a actualizar,
            // se eliminan los días que estén entre estas dos fechas.
            if (fechaIniPeriodo < primerDiaPeriodo)
                foreach (var dia in renglon.CantidadesPorDia.Where(e => e.Key >= fechaIniPeriodo && e.Key < primerDiaPeriodo).ToList())
                    renglon.CantidadesPorDia.Remove(dia.Key);

            //Si la fecha de fin de la actividad es menor a la fecha de fin del periodo a actualizar,
            // se eliminan los días que estén entre estas dos fechas.
            if (fechaFinPeriodo > ultimoDiaPeriodo)
                foreach (var dia in renglon.CantidadesPorDia.Where(e => e.Key > ultimoDiaPeriodo && e.Key <= fechaFinPeriodo).ToList())
                    renglon.CantidadesPorDia.Remove(dia.Key);

            var compensar = true;
            // Clears the clipped days and redistributes the new value over them by working hours.
            ActualizaDistribucionEnUnPeriodo(renglon, primerDiaPeriodo, ultimoDiaPeriodo, nuevaCantEnActividad,compensar);

            renglon.CantidadesDistribuidas = true;
            renglon.DistribucionesEditadas = true;
            // DistribucionesEditadas is already set at this point, so the monthly and daily
            // compensation is skipped while the fortnightly and weekly totals are still
            // compensated.
            CompletaDistribuciones(renglon);
            RecalculaDistribucionesAgrupadorPadre(renglon.RenglonPadre);
        }
        /// <summary>
        /// Quita los dias del periodo y vuelve a distribuir en ellos la cantidad indicada.
        /// </summary>
        /// <param name="renglon">renglon a actualizar</param>
        /// <param name="diaInicio">fecha de inicio de la actualizacion</param>
        /// <param name="diaFin">fecha de fin de la actualizacion</param>
        /// <param name="cantidadDistribuir">cantidad que se distribuira</param>
        /// <param name="compensar"></param>
        private void ActualizaDistribucionEnUnPeriodo(TProgramable renglon, DateTime diaInicio, DateTime diaFin, decimal cantidadDistribuir,bool compensar)
        {
            // The per-day loop walks whole dates, so every day of the period is removed.
            for (var i = diaInicio.Date; i <= diaFin.Date; i = i.AddDays(1)) renglon.CantidadesPorDia.Remove(i);
           
            // The removal above must come first, because DistribuyeUnPeriodo adds each day with
            // Add and would throw on a key that is already there.
            DistribuyeUnPeriodo(renglon, diaInicio, diaFin,cantidadDistribuir,compensar);
        }

        /// <summary>
        /// Distribuye la cantidad en un periodo segun las horas de trabajo del programa,
        /// y suma lo que falte por repartir al ultimo dia con trabajo del periodo.
        /// </summary>
        /// <param name="renglon"></param>
        /// <param name="diaInicio"></param>
        /// <param name="diaFin"></param>
        /// <param name="cantidadDistribuir"></param>
        /// <param name="compensar"></param>
        private void DistribuyeUnPeriodo(TProgramable renglon, DateTime diaInicio, DateTime diaFin, decimal cantidadDistribuir, bool compensar)
        {
            // When the range exactly matches the row's start and end dates, the row's
            // interruptions are excluded from the total work. Otherwise the plain schedule work is
            // used.
            double horasTrabajo = diaInicio.Date == renglon.FechaInicio.Date && diaFin.Date == renglon.FechaFin.Date
                ? schedule.GetWork(diaInicio, diaFin, renglon.Interrupciones)
                : schedule.GetWork(diaInicio, diaFin);
            // Hourly rate. With zero work the rate is zero, every day gets zero, and the whole
            // quantity ends up as leftover on the last day.
            var tasa = horasTrabajo == 0 ? 0M : cantidadDistribuir / (decimal)horasTrabajo;
            var restante = cantidadDistribuir;

            List<RangoDeFechas> rangos = CrearRangosInterrupciones(renglon);
            // The loop runs while dia is not later than diaFin, time included, so the end day is
            // counted even when diaFin is at midnight.
            for (var dia = diaInicio.Date; dia <= diaFin; dia = dia.AddDays(1))
            {
                var esInterrupcion = false;
                var horas = calendario.ObtenerHorasLaborablesPorDia(dia);
                foreach (var r in rangos)
                {
                    // On an interruption's first day the day is excluded if the interruption
                    // starts before noon and otherwise counts 4 hours. On its last day it is
                    // excluded if it ends after noon or the hours were already 4. Middle days are
                    // excluded when inside the range. The first excluding match stops the scan.
                    if (dia.Date == r.FechaInicio.Date)
                    {
                        esInterrupcion = r.FechaInicio.Hour < 12;
                        horas = TimeSpan.FromHours(4);
                    }
                    else if (dia.Date == r.FechaFin.Date)
                    {
                        esInterrupcion = r.FechaFin.Hour > 12 || horas == TimeSpan.FromHours(4);
                        horas = TimeSpan.FromHours(4);
                    }
                    else
                        esInterrupcion = Calendario.FechaEstaEnRango(r, dia);

                    if (esInterrupcion)
                        break;
                }
                // Excluded days still get an entry of zero, so the dictionary covers every date in
                // the range.
                var calc = 0M;
                if (!esInterrupcion)
                {
                    //si el periodo inicia por la tarde, el primer dia solo cuenta medio dia
                    if (dia.Date == diaInicio.Date && diaInicio.Hour >= 12)
                        horas = TimeSpan.FromHours(4);

                    calc = tasa * (decimal)horas.TotalHours;
                    restante -= calc;
                }

                renglon.CantidadesPorDia.Add(dia.Date, calc);
            }

            // The leftover goes to the latest date up to diaFin that either has a working duration
            // in the schedule or a non-zero amount. At least one entry must qualify, because Max
            // on an empty sequence throws.
            DateTime ultimoDia = renglon.CantidadesPorDia
                .Where(v => (schedule.GetWorkingDayDuration(v.Key) != 0 || v.Value != 0) && v.Key <= diaFin.Date)
                .Max(v => v.Key);
            // Example: 10 spread over three 8-hour days gives 3.333 repeated each day. The tiny
            // remainder is added to the third day so the days add up to 10.
            renglon.CantidadesPorDia[ultimoDia] += restante;
        }

        /// <summary>
        /// Distribuye la cantidad de un renglon segun la duracion de un periodo a distribuir osea desde una fecha
        /// de inicio a otra de fin ese es el duracion del periodo
        /// </summary>
        /// <param name="renglon"></param>
        /// <param name="duracion"></param>
        /// <param name="diaInicio"></param>
        /// <param name="diaFin"></param>
        /// <param name="cantidadDistribuir"></param>
        /// <param name="compensar"></param>
        private void DistribuyePeriodo(TProgramable renglon, decimal duracion, DateTime diaInicio, DateTime diaFin, decimal cantidadDistribuir, bool compensar)
        {
            // Removes the dates in the range first, so the Add calls below cannot collide with
            // existing keys.
            foreach(var fechaContenida in renglon.CantidadesPorDia.Where(c=>c.Key.Date>=diaInicio.Date && c.Key.Date <=diaFin.Date).ToList())
            {
                renglon.CantidadesPorDia.Remove(fechaContenida.Key);
            }
            var tasa = 0M;
            // Rate per hour of the given duration. A zero duration gives a zero rate, and every
            // day gets zero before compensation.
            if (duracion != 0)
                tasa = cantidadDistribuir / duracion;

            List<RangoDeFechas> rangos = CrearRangosInterrupciones(renglon);
            //El while trabaja sobre dias para evitar asignar cantidades/fracciones de dias incompletos mal
            while (diaInicio.Date < diaFin.Date.AddDays(1))
            {
                var esInterrupcion = false;
                var horas = calendario.ObtenerHorasLaborablesPorDia(diaInicio);
                // Applies the same interruption rules as DistribuyeUnPeriodo: an exclusion on the
                // first or last day of a range depends on the hour, and a day inside a range is
                // excluded.
                foreach (var r in rangos)
                {
                    if (diaInicio.Date == r.FechaInicio.Date)
                    {
                        esInterrupcion = r.FechaInicio.Hour < 12;
                        horas = TimeSpan.FromHours(4);
                    }
                    else if (diaInicio.Date == r.FechaFin.Date)
                    {
                        esInterrupcion = r.FechaFin.Hour > 12 || horas == TimeSpan.FromHours(4);
                        horas = TimeSpan.FromHours(4);
                    }
                    else
                        esInterrupcion = Calendario.FechaEstaEnRango(r, diaInicio);

                    if (esInterrupcion)
                        break;
                }
                var calc = 0M;
                if (!esInterrupcion)
                {
                    //mira si es el día de inicio o de fin y si la hora de
                    //inicio o fin esta en las primeras 4 horas o segunda sección
                    if (diaInicio.Date == renglon.FechaInicio.Date)
                    {
                        TimeSpan diferencia = diaInicio.Hour >= 12 ? TimeSpan.FromHours(4) : TimeSpan.FromHours(8);
                        horas = (diferencia.Hours == 4 && horas.Hours == 4) ? TimeSpan.FromHours(0) : horas <= diferencia? horas: diferencia;
                    }
                    // On the row's last day the hours are capped at 4 when diaFin is at or before
                    // noon, and at 8 otherwise.
                    if (diaInicio.Date == renglon.FechaFin.Date)
                    {
                        TimeSpan diferencia = diaFin.Hour <= 12 ? TimeSpan.FromHours(4) : TimeSpan.FromHours(8);
                        horas = horas <= diferencia ? horas : diferencia;
                    }
                   
                    // The amount is truncated, not rounded. Example: 8 hours at a rate of 1.2345
                    // with 2 decimals gives 9.876, stored as 9.87.
                    calc = ServicioCalculoDistribucionPorCantidades<TProgramable, TVinculo, TComponenteDeProgramable>.Truncar((decimal)horas.TotalHours * tasa, decimalesCantidades);
                   
                }

                renglon.CantidadesPorDia.Add(diaInicio.Date, calc);
                diaInicio = diaInicio.AddDays(1);
            }
            if (compensar)
            {
                // The target is CantidadProgramada for activities and TotalProgramado otherwise.
                // The last working day on or before diaFin takes the truncation difference.
                CompensarUltimoElemento(renglon.CantidadesPorDia,diaFin, renglon.TipoRenglonPrograma == TipoRenglonPrograma.Actividad ? renglon.CantidadProgramada: renglon.TotalProgramado);
            }
        }

        /// <summary>
        /// Habra que compensar hacia arriba en caso de que solo exista un elemento.
        /// </summary>
        /// <param name="resultado"></param>
        /// <param name="enFecha"></param>
        /// <param name="cantidadProgramada"></param>
        private void CompensarUltimoElemento( IDictionary<DateTime, decimal> resultado, DateTime? enFecha, decimal cantidadProgramada)
        {
            // An empty dictionary is left as it is.
            if (resultado.Count <= 0) return;
            
            if (resultado.Count > 1)
            {
                //se obtiene el ultimo elemento
                KeyValuePair<DateTime, decimal> ceroUltimo;
                // With a date given, steps back over days with zero calendar hours to the last
                // working day. Single then requires exactly one entry with that date and throws
                // otherwise.
                if (enFecha.HasValue)
                {
                    var fechaComp = enFecha.Value;
                    var horasComp = calendario.ObtenerHorasLaborablesPorDia(fechaComp).Hours;
                    while (horasComp == 0)
                    {
                        fechaComp = fechaComp.AddDays(-1);
                        horasComp = calendario.ObtenerHorasLaborablesPorDia(fechaComp).Hours;
                    }
                    ceroUltimo = resultado.Single(p => p.Key.Date == fechaComp.Date);
                }
                else ceroUltimo = resultado.OrderBy(p => p.Key).Last();
                // The chosen entry is taken out so the sum below covers only the other entries,
                // and it is then added back with the value that completes the target.
                resultado.Remove(ceroUltimo.Key);

                //se lee lo anterior para poder restar al total
                var sumaFaltante = resultado.Sum(a => a.Value);

                //se resta el programado y el que se leyo arriba
                var completaRenglon = cantidadProgramada - sumaFaltante;
                // Example: target 100 with the others summing to 97.5 gives 2.5. If they sum to
                // 103 the value would be -3, which becomes 0 when the target is positive. A target
                // of zero or less is stored unclamped.
                if (cantidadProgramada>0 && completaRenglon < 0)
                    completaRenglon = 0;

                //se guardan los resultados/tasas en el diccionario 
                resultado.Add(ceroUltimo.Key, completaRenglon);
            }
            else
            {
                // A single entry simply receives the whole target.
                var ceroUltimo = resultado.ElementAt(0);
                resultado[ceroUltimo.Key] = cantidadProgramada;
            }
        }


        /// <summary>
        /// Metodo que completa las distribuciones mensual, quincenal y semanal.
        /// </summary>
        /// <param name="renglon"></param>
        public void CompletaDistribuciones(TProgramable renglon)
        {
            // All three builders read CantidadesPorDia and replace their own dictionary, so the
            // daily amounts must be final before this call.
            GeneraDistribucionMensual(renglon);
            GeneraDistribucionQuincenal(renglon);
            GeneraDistribucionSemanal(renglon);

            // DistribucionDiaria is compensated only for rows that have not been edited by hand.
            if (!renglon.DistribucionesEditadas)
                CompensarUltimoElemento(renglon.DistribucionDiaria, null, renglon.CantidadProgramada);
        }

        /// <summary>
        /// Metodo que convierte los montos de cada dia agrupandolos por mes.
        /// Aqui se hace el agrupamiento de los diccionarios.
        /// </summary>
        /// <param name="renglon"></param>
        private void GeneraDistribucionMensual(TProgramable renglon)
        {
            // A new dictionary on each call, so months that no longer have days disappear.
            renglon.DistribucionMensual = new Dictionary<DateTime, decimal>();

            if (renglon.CantidadesPorDia.Count == 0) return;

            var mesActual = -1;
            var resultado = DateTime.MinValue;

            foreach (KeyValuePair<DateTime, decimal> t in renglon.CantidadesPorDia)
            {
                // The key is the first day of the month, so the 17th and the 3rd of the same month
                // add into one entry.
                resultado = new DateTime(t.Key.Year, t.Key.Month, 1);
                if (mesActual == -1) mesActual = resultado.Month;
                
                if (!renglon.DistribucionMensual.ContainsKey(resultado))
                    renglon.DistribucionMensual.Add(resultado, t.Value);
                else renglon.DistribucionMensual[resultado] += t.Value;
            }

            // The keys are copied to a list first, because changing a value while enumerating the
            // dictionary itself would invalidate the enumerator.
            var aTruncartMensual = renglon.DistribucionMensual.Keys.ToList();
            foreach (DateTime t in aTruncartMensual)
            {
                // Truncation happens after summing, so the daily fractions count fully toward each
                // month before digits are cut.
                renglon.DistribucionMensual[t] = Truncar(renglon.DistribucionMensual[t], decimalesCantidades);
            }
            // Monthly totals are compensated only for unedited rows, unlike the fortnightly and
            // weekly totals, which are always compensated.
            if (!renglon.DistribucionesEditadas)
                CompensarUltimoElemento(renglon.DistribucionMensual, null, renglon.CantidadProgramada);
        }

        /// <summary>
        /// Metodo que convierte los montos de cada dia agrupandolos por quincena.
        /// Aqui se hace el agrupamiento de los diccionarios.
        /// </summary>
        /// <param name="renglon"></param>
        private void GeneraDistribucionQuincenal(TProgramable renglon)
        {
            renglon.DistribucionQuincenal = new Dictionary<DateTime, decimal>();
            if (renglon.CantidadesPorDia.Count == 0) return;
            var quincenaActual = DateTime.MinValue;
            var quincena = DateTime.MinValue;

            foreach (KeyValuePair<DateTime, decimal> s in renglon.CantidadesPorDia)
            {
                // The bucket key is the date ServicioFechas.ObtenerQuincena returns for the day,
                // and all days sharing that key are added together.
                quincena = ServicioFechas.ObtenerQuincena(s.Key);
                if (quincenaActual == DateTime.MinValue) quincenaActual = quincena;
                if (!renglon.DistribucionQuincenal.ContainsKey(quincena))
                    renglon.DistribucionQuincenal.Add(quincena, s.Value);
                else renglon.DistribucionQuincenal[quincena] += s.Value;
            }

            var aTruncarQuincenal = renglon.DistribucionQuincenal.Keys.ToList();
            foreach (DateTime t in aTruncarQuincenal)
            {
                renglon.DistribucionQuincenal[t] = Truncar(renglon.DistribucionQuincenal[t],decimalesCantidades);
            }
            // Compensated unconditionally, so the last fortnight absorbs the difference to
            // CantidadProgramada even on edited rows.
            CompensarUltimoElemento(renglon.DistribucionQuincenal, null, renglon.CantidadProgramada);
        }

        /// <summary>
        /// Metodo que convierte los montos de cada dia agrupandolos por semana.
        /// Aqui se hace el agrupamiento de los diccionarios.
        /// </summary>
        /// <param name="renglon"></param>
        private void GeneraDistribucionSemanal(TProgramable renglon)
        {
            renglon.DistribucionSemanal = new Dictionary<DateTime, decimal>();
            if (renglon.CantidadesPorDia.Count == 0) return;
            var semanaActual = DateTime.MinValue;
            var semana = DateTime.MinValue;

            foreach (KeyValuePair<DateTime, decimal> s in renglon.CantidadesPorDia)
            {
                // The bucket key comes from ServicioFechas.ObtenerSemana, and days with the same
                // key are summed as for fortnights.
                semana = ServicioFechas.ObtenerSemana(s.Key);
                if (semanaActual == DateTime.MinValue) semanaActual = semana;
                if (!renglon.DistribucionSemanal.ContainsKey(semana))
                    renglon.DistribucionSemanal.Add(semana, s.Value);
                else renglon.DistribucionSemanal[semana] += s.Value;
            }

            var aTruncarSemanal = renglon.DistribucionSemanal.Keys.ToList();
            foreach (DateTime t in aTruncarSemanal)
            {
                renglon.DistribucionSemanal[t] = Truncar(renglon.DistribucionSemanal[t],decimalesCantidades);
            }
            // Compensated unconditionally against CantidadProgramada, like the fortnightly totals.
            CompensarUltimoElemento(renglon.DistribucionSemanal,null, renglon.CantidadProgramada);
        }

        /// <summary>
        /// Metodo que actualiza las distribuciones de la cascada de renglones agrupadores ascendientes hasta llegar al panel principal.
        /// Se Usa de manera recursiva.
        /// </summary>
        /// <param name="renglonAgrupador"></param>
        public void RecalculaDistribucionesAgrupadorPadre(TProgramable renglonAgrupador)
        {
            // The recursion ends at a row with no parent, and each level is rebuilt before the
            // level above it reads it.
            if (renglonAgrupador == null) return;
            RecalculaDistribucionesAgrupador(renglonAgrupador);
            RecalculaDistribucionesAgrupadorPadre(renglonAgrupador.RenglonPadre);
        }

        /// <summary>
        /// Rebuilds a group's four dictionaries from scratch as the sum of the money amounts of its
        /// children. Only children that are programmed and have Insertado as their origin
        /// contribute.
        /// </summary>
        public void RecalculaDistribucionesAgrupador(TProgramable renglonAgrupador)
        {
            if (renglonAgrupador == null)
                return;

            renglonAgrupador.CantidadesPorDia = new Dictionary<DateTime, decimal>();
            renglonAgrupador.DistribucionSemanal = new Dictionary<DateTime, decimal>();
            renglonAgrupador.DistribucionQuincenal = new Dictionary<DateTime, decimal>();
            renglonAgrupador.DistribucionMensual = new Dictionary<DateTime, decimal>();
            foreach (var renglon in renglonAgrupador.RenglonesHijos.Where(r => r.OrigenEnPrograma == TipoOrigenEnPrograma.Insertado && r.EstaProgramada))
            {

                // An activity's quantities are converted with its unit price. A child group
                // already holds money amounts, so it uses 1.
                decimal PrecioParaDistribuir = renglon.TipoRenglonPrograma == TipoRenglonPrograma.Actividad ? renglon.PrecioUnitario : decimal.One;

                // Converts the child's per-date values to amounts using its price and
                // TotalProgramado, at the configured cost and quantity precision.
                IDictionary<DateTime, decimal> montosPorDia = JalreRex.Commons.Services.ServicioConversionDistribucion.ConvertirAMontos(renglon.CantidadesPorDia, PrecioParaDistribuir, renglon.TotalProgramado, decimalesCostos,decimalesCantidades);
                // With no old distribution passed, accumulation only adds.
                AcumulaDistribucionesEnDistribucion(renglonAgrupador.CantidadesPorDia,null , montosPorDia);

                montosPorDia = JalreRex.Commons.Services.ServicioConversionDistribucion.ConvertirAMontos(renglon.DistribucionSemanal, PrecioParaDistribuir, renglon.TotalProgramado, decimalesCostos, decimalesCantidades);
                AcumulaDistribucionesEnDistribucion(renglonAgrupador.DistribucionSemanal,null , montosPorDia);

                montosPorDia = JalreRex.Commons.Services.ServicioConversionDistribucion.ConvertirAMontos(renglon.DistribucionQuincenal, PrecioParaDistribuir, renglon.TotalProgramado, decimalesCostos, decimalesCantidades);
                AcumulaDistribucionesEnDistribucion(renglonAgrupador.DistribucionQuincenal, null, montosPorDia);

                montosPorDia = JalreRex.Commons.Services.ServicioConversionDistribucion.ConvertirAMontos(renglon.DistribucionMensual, PrecioParaDistribuir, renglon.TotalProgramado, decimalesCostos, decimalesCantidades);
                AcumulaDistribucionesEnDistribucion(renglonAgrupador.DistribucionMensual, null, montosPorDia);

                montosPorDia = null;
            }

            // Setting the flag keeps CalculaDistribuciones from treating this group as
            // undistributed.
            renglonAgrupador.CantidadesDistribuidas = true;
        }

      

        /// <summary>
        /// First subtracts the old values for dates already present in the accumulator, then adds
        /// the new values and creates any dates that are missing. Keys are reduced to their date
        /// part.
        /// </summary>
        private void AcumulaDistribucionesEnDistribucion(IDictionary<DateTime, decimal> acumDistribuciones, IDictionary<DateTime, decimal> viejasDistribuciones, IDictionary<DateTime, decimal> nuevasDistribuciones)
        {

            if (viejasDistribuciones != null)
            {
                foreach (DateTime dia in viejasDistribuciones.Keys)
                {
                    if (acumDistribuciones.ContainsKey(dia.Date))
                        acumDistribuciones[dia.Date] -= viejasDistribuciones[dia.Date];
                }
            }
            if (nuevasDistribuciones != null)
            {
                foreach (DateTime dia in nuevasDistribuciones.Keys)
                {
                    if (acumDistribuciones.ContainsKey(dia.Date))
                        acumDistribuciones[dia.Date] += nuevasDistribuciones[dia.Date];
                    else
                        acumDistribuciones.Add(dia.Date, nuevasDistribuciones[dia.Date]);
                }
            }
        }

        /// <summary>
        /// Each entry of InterrupcionesFechas, read as start key and end value, becomes one range.
        /// A null map gives an empty list.
        /// </summary>
        private List<RangoDeFechas> CrearRangosInterrupciones(TProgramable renglon)
        {
            List<RangoDeFechas> rangos = new List<RangoDeFechas>();
            if (renglon.InterrupcionesFechas != null)
            {
                foreach (var inter in renglon.InterrupcionesFechas)
                {
                    rangos.Add(new RangoDeFechas()
                    {
                        FechaInicio = inter.Key,
                        FechaFin = inter.Value
                    });
                }
            }
            return rangos;
        }

        /// <summary>
        /// Working hours of the row. The first day is capped at 4 hours (start at or after noon) or
        /// 8, the last day at 4 (end at or before noon) or 8, and middle days count fully. Example:
        /// Monday 14:00 to Wednesday 10:00 on 8-hour days gives 4 + 8 + 4 = 16.
        /// </summary>
        private double ObtenerDuracion(TProgramable renglon)
        {
            DateTime fechaInicio = renglon.FechaInicio;
            var horasNecesariasHastaCompletarDiaLab = TimeSpan.Zero;
            var horasRestantesHastaCompletarDiaLab = TimeSpan.Zero;
            var horasLaborablesRestarIni = renglon.FechaInicio.Hour >= 12 ? 4 : 8;
            var horasLaborablesRestarFin =renglon.FechaFin.Hour <= 12? 4:8;
        
            horasNecesariasHastaCompletarDiaLab = TimeSpan.FromHours(horasLaborablesRestarIni);
            horasRestantesHastaCompletarDiaLab = TimeSpan.FromHours(horasLaborablesRestarFin);
            TimeSpan duracionTotal = TimeSpan.Zero;
            TimeSpan duracionCalendario = TimeSpan.Zero;
           
            // The loop variable keeps the start time, but only its date is compared with the end
            // date.
            for (DateTime d = fechaInicio; d.Date <= renglon.FechaFin.Date; d = d.AddDays(1))
            {
                duracionCalendario = calendario.ObtenerHorasLaborablesPorDia(d);
                if (d.Date == renglon.FechaInicio.Date)
                    duracionTotal = duracionCalendario <= horasNecesariasHastaCompletarDiaLab ? duracionTotal.Add(duracionCalendario) : duracionTotal.Add(horasNecesariasHastaCompletarDiaLab);
                else if (d.Date == renglon.FechaFin.Date)
                    duracionTotal = duracionCalendario <= horasRestantesHastaCompletarDiaLab ? duracionTotal.Add(duracionCalendario) : duracionTotal.Add(horasRestantesHastaCompletarDiaLab);
                else
                    duracionTotal = duracionTotal.Add(duracionCalendario);
            }

            TimeSpan totalInterrupciones = ObtenerTotalInterrupciones(renglon);
            // The interruption hours are subtracted, then the hours of daily entries whose date is
            // an interruption start key are added back.
            duracionTotal -= totalInterrupciones;
            duracionCalendario = TimeSpan.Zero;
            foreach (KeyValuePair<DateTime, decimal> diaNoLaborado in renglon.CantidadesPorDia)
                if (renglon.InterrupcionesFechas != null && renglon.InterrupcionesFechas.Keys.Contains(diaNoLaborado.Key.Date))
                    duracionCalendario += calendario.ObtenerHorasLaborablesPorDia(diaNoLaborado.Key);

            duracionTotal += duracionCalendario;
            return duracionTotal.TotalHours;
        }

        /// <summary>
        /// Adds up the Interrupciones values as hours. The cast keeps whole hours only, so 7.5
        /// becomes 7. A null map gives zero.
        /// </summary>
        private TimeSpan ObtenerTotalInterrupciones(TProgramable renglon)
        {
            double totalHoras = 0;
            if (renglon.Interrupciones != null)
            {
                foreach (var interrup in renglon.Interrupciones)
                    totalHoras += interrup.Value;
            }
            return new TimeSpan((int)totalHoras, 0, 0);
        }

        /// <summary>
        /// Adds the calendar hours of each day from fechaInicio while it is not later than
        /// fechaFin, time of day included. Example: a 14:00 start and a 10:00 end two days later
        /// count only the first two days.
        /// </summary>
        private double ObtenerDuracion(DateTime fechaInicio, DateTime fechaFin)
        {

            DateTime fechaTemporal = fechaInicio;
            TimeSpan duracion = TimeSpan.Zero;
            for (; fechaTemporal <= fechaFin; fechaTemporal = fechaTemporal.AddDays(1))
            {
                TimeSpan duracionCalendario = calendario.ObtenerHorasLaborablesPorDia(fechaTemporal);
                duracion = duracion.Add(duracionCalendario);
            }
            return duracion.TotalHours;
        }

        /// <summary>
        /// Rounds up to the next multiple of significance. Example: 3.2 / 0.5 = 6.4, cut to 6,
        /// gives 3.0 + 0.5 = 3.5. Exact multiples are returned unchanged.
        /// </summary>
        private decimal Techo(decimal value, decimal significance)
        {
            if (value % significance != 0)
            {
                return (int)(value / significance) * significance + significance;
            }
            else
            {
                return Convert.ToDecimal(value);
            }

        }

        /// <summary>
        /// Truncates toward zero at the given number of decimals. Positive values use Floor and all
        /// others Ceiling. Example: 2.349 with 2 decimals gives 234.9, then 234, then 2.34, and
        /// -2.349 gives -2.34.
        /// </summary>
        private static decimal Truncar(decimal numero, int decimales)
        {
            decimal exponente = Convert.ToDecimal(Math.Pow(10, decimales));

            if (numero > 0)
            {
                numero = Math.Floor(numero * exponente) / exponente;
            }
            else
            {

                numero = exponente != 0 ? Math.Ceiling(numero * exponente) / exponente : 0;
            }
            return numero;
        }
    }
}
