using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Opus.Gantt;
using Opus.Gantt.JalreRex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services
{
    public class ProgramaDeObraService<TProgramable, TVinculo, TComponenteDeProgramable> 
        where TProgramable : class, IProgramable<TProgramable,TVinculo, TComponenteDeProgramable>
        where TVinculo : class, IVinculo<TProgramable,TVinculo, TComponenteDeProgramable>, new()
        where TComponenteDeProgramable : IComponenteDeProgramable
    {
        private Calendario calendario;
        private Schedule schedule;
        private ChangeTracker<TProgramable> changeTracker;
        private TipoCorrimientoFechas tipoCorrimientoFechas;
        private IList<TProgramable> renglones;
        private ServicioCalculoDistribucionPorCantidades<TProgramable, TVinculo, TComponenteDeProgramable> servicioDistribucion;
        private FechasProgramaService fechasProgramaService;
        private short decimalesCantidad;
        private short decimalesRendimiento;
        private int codigoProducto;
        private bool calculoPorRendimiento = false;
        /// <summary>
        /// These are the rows already moved in the current cascade. They protect against repeated
        /// moves and feed the group roll-up. Nothing here ever clears the list as a whole.
        /// </summary>
        private IList<TProgramable> renglonesModificados = new List<TProgramable>();
        private IList<TProgramable> agrupadoresModificados = new List<TProgramable>();
        /// <summary>
        /// This is shared across the recursive cycle search. CreaVinculo resets it before each
        /// check.
        /// </summary>
        private bool cicloEncontrado = false; //En la búsqueda de vínculos duplicados cíclicos 

        /// <summary>
        ///     Crea el servicio sin calendario; ChangeTrackerRenglones queda vacío.
        /// </summary>
        public ProgramaDeObraService()
        {
            this.changeTracker = new ChangeTracker<TProgramable>();
        }

        /// <summary>
        ///     Crea el servicio para programar con el calendario de jornada de trabajo dado.
        /// </summary>
        public ProgramaDeObraService(Schedule schedule, Calendario calendario, int jornadaDeTrabajo, short decimalesCostos, short decimalesCantidades, TipoCorrimientoFechas tipoCorrimientoFechas)
            : this()
        {
            this.schedule = schedule;
            this.calendario = calendario;
            this.tipoCorrimientoFechas = tipoCorrimientoFechas;
            this.decimalesCantidad = decimalesCantidades;
            this.servicioDistribucion = new ServicioCalculoDistribucionPorCantidades<TProgramable, TVinculo, TComponenteDeProgramable>(schedule, calendario, decimalesCostos, decimalesCantidades, jornadaDeTrabajo);
            this.fechasProgramaService = new FechasProgramaService(jornadaDeTrabajo, schedule);
        }

        /// <summary>
        ///     El change tracker generado por el servicio. Es el registro de los componentes que han sufrido
        ///     cálculos o modificaciones a partir de la llamada a MetodoProgramable.
        /// </summary>
        public ChangeTracker<TProgramable> ChangeTrackerRenglones
        {
            get { return changeTracker; }
        }

        /// <summary>
        /// Calcula la fecha de término de un renglón, basándose en el rendimiento de sus insumos.
        /// </summary>
        /// <param name="renglon"></param>
        /// <param name="fechaInicio"></param>
        /// <param name="clave"></param>
        /// <param name="cantidadProgramada"></param>
        /// <param name="msj"></param>

        public void CreaProgramaEnBaseARendimientos(TProgramable renglon, DateTime fechaInicio, string clave, decimal cantidadProgramada, ref string msj)
        {
            DateTime fechaFinalizacion = DateTime.Today.Date;
            IList<TComponenteDeProgramable> insumos = renglon.ObtieneComponentesQueDefinenRendimiento();
            calculoPorRendimiento = true;

            DateTime FechaFinOriginal = renglon.FechaFin;
            // Rows with no quantity or no output-defining resources are left untouched and only
            // produce a message.
            if (renglon.Cantidad == 0)
            {
                msj = string.Format(PresentationMessage.IMPORTADOR_TRABAJOATIEMPO_SIN_CANTIDAD_DE_CONCEPTO, clave, renglon.RenglonPadre.ClaveDeRenglon);
                return;
            }
            if(insumos.Count == 0)
            {
                msj = string.Format(PresentationMessage.IMPORTADOR_TRABAJOATIEMPO_SIN_RECURSOS, clave, renglon.RenglonPadre.ClaveDeRenglon);
                return;
            }
            if (insumos.Count > 1)
            {
                msj = string.Format(PresentationMessage.IMPORTADOR_TRABAJOATIEMPO_DEMASIADOS_RECURSOS_RENDIMIENTO, clave, renglon.RenglonPadre.ClaveDeRenglon);
                return;
            }
            else
            {
                if (insumos[0].Rendimiento <= 0)
                {
                    msj = string.Format(PresentationMessage.IMPORTADOR_TRABAJOATIEMPO_RECURSOS_RENDIMIENTO_CERO, clave, insumos[0].Clave, renglon.RenglonPadre.ClaveDeRenglon);
                    return;
                }
                if(insumos[0].Unidad == null || insumos[0].UnidadTiempo == string.Empty)
                {
                    msj = string.Format(PresentationMessage.IMPORTADOR_TRABAJOATIEMPO_RECURSOS_SIN_UNIDADES, clave, insumos[0].Clave, renglon.RenglonPadre.ClaveDeRenglon);
                    return;
                }
                if (renglon.Rendimiento <= 0)
                {
                    msj = string.Format(PresentationMessage.IMPORTADOR_TRABAJOATIEMPO_RENGLON_RENDIMIENTO_CERO, clave, insumos[0].Clave, renglon.RenglonPadre.ClaveDeRenglon);
                    return;
                }
                if (insumos[0].TipoDeComponente != TipoDeComponenteDeProgramable.ManoDeObra &&
                    insumos[0].TipoDeComponente != TipoDeComponenteDeProgramable.Equipo)
                {
                    msj = string.Format(PresentationMessage.IMPORTADOR_TRABAJOATIEMPO_RENGLON_CON_INSUMO_INVALIDO, clave, insumos[0].Clave, renglon.RenglonPadre.ClaveDeRenglon);
                    return;
                }
                // Zero executing units are replaced with 1 so that the group output is never zero.
                // The message reports that this substitution was made.
                if (renglon.UEjecutoras == 0.0m)
                {
                    renglon.UEjecutoras = 1;
                    msj = string.Format(PresentationMessage.IMPORTADOR_TRABAJOATIEMPO_RENGLON_CON_UNIDADES_EJECUTORAS, clave, renglon.RenglonPadre.ClaveDeRenglon);
                }
            }
            // The start is set before the end is derived, because CalculaFechaFinSegunRendimiento
            // reads renglon.FechaInicio.
            renglon.FechaInicio = fechaInicio;
            fechaFinalizacion = CalculaFechaFinSegunRendimiento(renglon, cantidadProgramada, renglon.UEjecutoras);
            EstableceFechaFin(renglon, fechaFinalizacion, cantidadProgramada, calculoPorRendimiento);
            if (renglon.FechaFin != FechaFinOriginal && renglon.VinculosSucesoras.Count() > 0)
            {
                var tipoMovimiento = TipoMovimiento.PorVinculo;
                ProcesaVinculosSucesoras(renglon, tipoMovimiento);
            }
            changeTracker.TrackAddOrUpdate(renglon);
            
        }

        /// <summary>
        /// Re-calcula la fecha fin de los renglones con programación 
        /// por rendimiento, utilizado al ajustar la Fecha fin de un renglón.
        /// </summary>
        /// <param name="renglonesPorAjustar"></param>

        public void AjustaProgramaEnBaseARendimientos(List<TProgramable> renglonesPorAjustar)
        {
            for (int i = 0; i < renglonesPorAjustar.Count; i++)
            {
                TProgramable renglon = renglonesPorAjustar[i];
                bool eliminarVinculos = false;
                // This is read before ReiniciarActividad, because the reset sets
                // CantidadProgramada to 0.
                decimal cantProgramNeta = renglon.CantidadProgramada;
                string msg = string.Empty;

                // A row with zero output can no longer be scheduled by output rate, so it is
                // switched back to normal scheduling.
                if (renglon.Rendimiento == 0)
                {
                    renglon.ProgramaSegunRendimiento = false;
                }
                else
                {
                    // The row is reset while keeping its links, then programmed again from its
                    // current start using the programmed quantity captured before the reset
                    // cleared it.
                    ReiniciarActividad(renglon, renglon.FechaInicio, eliminarVinculos);

                    CreaProgramaEnBaseARendimientos(renglon, renglon.FechaInicio, renglon.ClaveDeRenglon, cantProgramNeta, ref msg);
                }
            }
        }
        /// <summary>
        /// Obtiene la fecha de termino del renglon,
        /// utilizando los rendimientos establecidos por el usuario
        /// Aplicado a renglones de tipo actividad, 
        /// que solo tienen dentro un componente de tipo (insumo)
        /// </summary>
        /// <param name="renglon"></param>
        /// <returns>Devuelva la fecha de termino del renglon</returns>
        public DateTime CalculaFechaFinSegunRendimiento(TProgramable renglon, decimal cantidadProgramada, decimal unidadesEjecutoras)
        {
            decimal cantidadPorProgramar = cantidadProgramada;
            // The group output is the per-unit output times the number of executing units, rounded
            // to 6 decimals. It must be non-zero, otherwise the division in the next step fails.
            // Callers that go through CreaProgramaEnBaseARendimientos have already rejected output
            // values of zero or less.
            decimal rendimientoDelGrupoDeRecursos = Math.Round((renglon.Rendimiento * unidadesEjecutoras), 6);
            // This is the working hours needed to produce the quantity at the group's hourly
            // output. For example, a quantity of 100 with 8 workable hours per day and a group
            // output of 10 per day needs 100*8/10 = 80 hours. The value is rounded up to 6
            // decimals so that floating-point noise never shortens the task.
            double esfuerzoEqHrsTrabajo = Math.Ceiling(Convert.ToDouble((cantidadPorProgramar * (decimal)calendario.HorasTrabajables.Hours) / (rendimientoDelGrupoDeRecursos)) * 1000000) / 1000000;
            var nuevaFechaTermino = schedule.GetFinish(renglon.FechaInicio, esfuerzoEqHrsTrabajo);
            // A finish that lands exactly on midnight would display as the next day. Stepping back
            // a fraction of a second keeps the end on the last working day.
            if (nuevaFechaTermino.Hour == 0)
                nuevaFechaTermino = nuevaFechaTermino.AddSeconds(-0.01);
            return nuevaFechaTermino;
        }

        /// <summary>
        /// EstableceFechaInicio method.
        /// </summary>
        /// <param name="renglon">The renglon.</param>
        /// <param name="fecha">The fecha.</param>
        public TProgramable EstableceFechaInicio(TProgramable renglon, DateTime fecha, TipoMovimiento tipoMovimiento)
        {
            if (!renglon.EstaProgramada)
                EstableceFechaInicioSinProgramar(renglon, fecha);
            else
            {
                IList<DateTime> fechas = new List<DateTime>();
                // A programmed row starts at the latest of: the requested date, the start implied
                // by its predecesor links, and the link-implied start of its own group or of its
                // parent group, including their ancestor groups.
                if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                    fechas = ObtieneFechasPorVinculosDeAgrupador(renglon);
                else if (renglon.RenglonPadre != null)
                    fechas = ObtieneFechasPorVinculosDeAgrupador(renglon.RenglonPadre);

                // The requested date is always a candidate, so fechas.Max() never runs on an empty
                // list.
                fechas.Add(fecha);

                if (renglon.VinculosPredecesoras.Count() > 0)
                    fechas.Add(AjustaFechaInicioPorVinculosPredecesores(renglon.VinculosPredecesoras));

                // The move is applied once to the latest candidate, so no link constraint is
                // broken by an earlier date.
                MueveTarea(renglon, fechas.Max(), tipoMovimiento);
            }

            return renglon;
        }

        /// <summary>
        /// This returns each distinct parent of the given rows once. It can include null for rows
        /// without a parent.
        /// </summary>
        public IList<TProgramable> ObtenerAgrupadoresPorActualizar(IList<TProgramable> renglonesModificados)
        {
            return (from renglon in renglonesModificados
                    group renglon by renglon.RenglonPadre into rgrp
                    select rgrp.First().RenglonPadre)
                        .ToList();
        }

        /// <summary>
        /// EstableceFechaInicio method.
        /// </summary>
        /// <param name="renglon">The renglon.</param>
        /// <param name="fecha">The fecha.</param>
        public TProgramable EstableceFechaInicioOriginal(TProgramable renglon, DateTime fecha)
        {
            // Only the date part is kept as the original start.
            renglon.FechaInicioOriginal = fecha.Date;

            // si no está programada entonces la fecha original es la fecha de inicio que se establece
            if (!renglon.EstaProgramada)
            {
                EstableceFechaInicio(renglon, fecha, TipoMovimiento.Manual);
                return renglon;
            }
            else if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                //Se agregó el Where para que ignore los renglones no programados.
                foreach (var renglonHijo in renglon.RenglonesHijos.Where(r=>r.OrigenEnPrograma == TipoOrigenEnPrograma.Ordinario))
                {
                    EstableceFechaInicioOriginal(renglonHijo, fecha);
                }
            }

            changeTracker.TrackAddOrUpdate(renglon);

            return renglon;
        }

        /// <summary>
        /// EstableceFechaFin method.
        /// </summary>
        /// <param name="renglon">The renglon.</param>
        /// <param name="fecha">The fecha.</param>
        /// <param name="cantidadProgramada">The cantidad programada.</param>
        public TProgramable EstableceFechaFin(TProgramable renglon, DateTime fecha, decimal? cantidadProgramada, bool programaSegunRendimiento)
        {
            if (!renglon.EstaProgramada)
            {
                // el renglon no está programado, se crea la tarea con la fecha de inicio y fin indicadas
                cantidadProgramada = cantidadProgramada == null ? renglon.Cantidad : cantidadProgramada;
                CreaTarea(renglon, fecha, (decimal)cantidadProgramada, programaSegunRendimiento);
            }
            else CambiaDuracionDeTarea(renglon, fecha, cantidadProgramada ?? 0, renglon.FechaInicio, fecha, false);


            return renglon;
        }

        public TProgramable EstableceFechaFin(TProgramable renglon, DateTime fechaInicio, DateTime fechaFin, bool calculaUnidadesEjecutoras = true)
        {
            // The start is passed only to redistribute quantities. The row's own start is not
            // changed here.
            CambiaDuracionDeTarea(renglon, fechaFin, fechaInicio, fechaFin, calculaUnidadesEjecutoras);

            return renglon;
        }

        /// <summary>
        /// EstableceRangoDeFechas method.
        /// </summary>
        /// <param name="renglon">The renglon.</param>
        /// <param name="diaInicio">The dia inicio.</param>
        /// <param name="diaFin">The dia fin.</param>
        private TProgramable EstableceRangoDeFechas(TProgramable renglon, DateTime diaInicio, DateTime diaFin)
        {
            EstableceRangoDeFechasPorEdicion(renglon, diaInicio, diaFin);

            return renglon;
        }

        /// <summary>
        /// EstableceDiasCalendario method.
        /// </summary>
        /// <param name="renglon">The renglon.</param>
        /// <param name="value">The value.</param>
        public TProgramable EstableceDiasCalendario(TProgramable renglon, decimal value)
        {

            //Redondea hacia arriba sólo si la fracción es mayor a .5
            decimal valorEntero = Math.Truncate(value);
            // Only a fraction strictly above .5 rounds up: 3.5 stays 3 and 3.6 becomes 4.
            value = (double)(value - valorEntero) <= 0.5 ? valorEntero : valorEntero + 1;

            decimal decimalCantidadProg;

            // The day count includes the start day, so 3 days from day D ends on D+2 at 23:00. A
            // value of 0 gives a finish before the start.
            DateTime fechaFin = renglon.FechaInicio.Date.AddDays((double)value - 1).AddHours(23);
            decimalCantidadProg = renglon.EstaProgramada ? renglon.Remanente : renglon.Cantidad;
            
            EstableceFechaFin(renglon, fechaFin, decimalCantidadProg, calculoPorRendimiento);//Se calcula con rendimiento o por lo establecido
            return renglon;
        }



        /// <summary>
        /// EstableceDiasTrabajables method.
        /// </summary>
        /// <param name="renglon">The renglon.</param>
        /// <param name="value">The value.</param>
        public TProgramable EstableceDiasTrabajables(TProgramable renglon, decimal value)
        {
            DateTime diaFin;

            diaFin = ObtieneFechaNueva(renglon, (double)value);
            // Programmed rows redistribute their remaining quantity, and unprogrammed rows their
            // full quantity.
            decimal decimalCantidadProg = renglon.EstaProgramada ? renglon.Remanente : renglon.Cantidad;
            EstableceFechaFin(renglon, diaFin, decimalCantidadProg, calculoPorRendimiento);

            return renglon;
        }

        /// <summary>
        /// EstableceEsfuerzo method
        /// </summary>
        /// <param name="renglon">The renglon.</param>
        /// <param name="esfuerzo">The esfuerzo.</param>
        public TProgramable EstableceEsfuerzo(TProgramable renglon, double esfuerzo)
        {
            // The new effort is laid out from the current start, skipping interruptions.
            DateTime nuevaFechaTermino = CalculaFechaFinPorEsfuerzo(renglon, esfuerzo, renglon.ProgramaSegunRendimiento);
            DateTime actualFechaInicio = renglon.FechaInicio;

            EstableceFechaFin(renglon, actualFechaInicio, nuevaFechaTermino);

            return renglon;
        }

        public TProgramable EstableceCantidadProgramada(TProgramable renglon, decimal value)
        {
            // A row that is unprogrammed and has no calendar days is first programmed as a one-day
            // task on its start day, ending at 23:00, with the given quantity.
            if (!renglon.EstaProgramada && renglon.DiasCalendario == 0)
            {
                var primerDia = renglon.FechaInicio.Date;

                EstableceFechaInicio(renglon, primerDia, TipoMovimiento.Manual);
                EstableceFechaFin(renglon, primerDia.AddHours(23), value, calculoPorRendimiento);
                return renglon;
            }

            // Negative values leave the stored quantity unchanged, but the schedule is still
            // recalculated below.
            if (value >= 0)
            {
                renglon.CantidadProgramadaAnterior = renglon.CantidadProgramada;
                renglon.CantidadProgramada = value;
                renglon.CantidadesDistribuidas = false;
            }

            // Output-rate rows recompute their end from the new quantity. Other rows keep their
            // dates and only redistribute the quantity.
            if (renglon.ProgramaSegunRendimiento)
            {
                var renglonAjustable = new List<TProgramable>();
                renglonAjustable.Add(renglon);
                AjustaProgramaEnBaseARendimientos(renglonAjustable);
            }
            else
                CalculaDistribucionesConcepto(renglon, renglon.FechaInicio, renglon.FechaFin, renglon.CantidadProgramada,
                    renglon.ProgramaSegunRendimiento);
            ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);
            return renglon;
        }

        //Rendimiento
        public TProgramable EstableceUnidadesEjecutoras(TProgramable renglon, decimal value)
        {
            decimal unidadesEjecutorasAsignadas = value;
            renglon.UEjecutoras = unidadesEjecutorasAsignadas;

            if (renglon.ProgramaSegunRendimiento == true && unidadesEjecutorasAsignadas != 0)
            {
                // The end is recomputed from the new unit count. Units are not back-calculated
                // again, because that would overwrite the value just set.
                DateTime nuevaFechaTermino = CalculaFechaFinSegunRendimiento(renglon, renglon.CantidadProgramada, unidadesEjecutorasAsignadas);
                bool calcularUnidadesEjecutoras = false;
                EstableceFechaFin(renglon, renglon.FechaInicio, nuevaFechaTermino, calcularUnidadesEjecutoras);
            }

            return renglon;
        }

        public TProgramable EstablecePropiedadesPorCambioEnFechaDeinicio(TProgramable renglon, object value, TipoMovimiento tipoMovimiento)
        {
            DateTime fechaDeInicio;

            fechaDeInicio = Convert.ToDateTime(value);

            renglon.FechaInicio = fechaDeInicio;

            var fechaFinCalculadaPorEsfuerzo = CalculaFechaFinPorEsfuerzo(renglon, renglon.Esfuerzo, renglon.ProgramaSegunRendimiento);
            // An unprogrammed row collapses to a zero-length task at its start. A programmed row
            // keeps its effort and gets a new end from the new start.
            renglon.FechaFin = !renglon.EstaProgramada ? renglon.FechaInicio : fechaFinCalculadaPorEsfuerzo;
            // The effort is recomputed from the final dates, skipping interruptions, and rounded
            // up to 6 decimals.
            renglon.Esfuerzo = Math.Ceiling(schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones) * 1000000) / 1000000;

            renglon.DiasCalendario = !renglon.EstaProgramada ? renglon.DiasCalendario :
                                                               fechasProgramaService.ObtieneDiasCalendario(renglon.FechaInicio, renglon.FechaFin);
            renglon.DiasTrabajables = !renglon.EstaProgramada ? renglon.DiasTrabajables :
                                                               (decimal)(renglon.Esfuerzo) / 8;

            // Only manual moves update the original start. Link-driven moves keep it, so it stays
            // the floor used in MueveActividad.
            if (tipoMovimiento == TipoMovimiento.Manual)
                renglon.FechaInicioOriginal = renglon.FechaInicio;

            changeTracker.TrackAddOrUpdate(renglon);

            return renglon;
        }

        public TProgramable EstablecePropiedadesPorCambioEnFechaDeFin(TProgramable renglon, object value, bool programaSegunRendimiento, bool calculaUnidadesEjecutoras = true)
        {
            var fechaDeTermino = Convert.ToDateTime(value);
            // The end is moved back to a working day before effort and day counts are derived from
            // it.
            renglon.FechaFin = EstableceFechaEnDiaLaboral(fechaDeTermino, TipoFecha.FechaFin);
            renglon.Esfuerzo = Math.Ceiling(schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones) * 1000000) / 1000000;
            renglon.DiasCalendario = fechasProgramaService.ObtieneDiasCalendario(renglon.FechaInicio, renglon.FechaFin);
            renglon.DiasTrabajables = (decimal)(renglon.Esfuerzo) / 8;
            renglon.ProgramaSegunRendimiento = programaSegunRendimiento;
            if (programaSegunRendimiento && calculaUnidadesEjecutoras)
            {
                // This back-calculates the executing units needed to fit the programmed quantity
                // into the new effort. For example, a quantity of 120, an output of 5 per day and
                // 24 hours of effort (3 days) gives 120/(5*3) = 8 units. The result is rounded up
                // to 6 decimals. It divides by zero when the output or the effort is zero.
                double unidadesEjecutoras = Math.Ceiling(Convert.ToDouble(
                               renglon.CantidadProgramada /
                               (renglon.Rendimiento * (decimal)renglon.Esfuerzo / 8)) * 1000000) / 1000000;
                renglon.UEjecutoras = (decimal)unidadesEjecutoras;
            }

            return renglon;
        }

        public TProgramable EstablecePropiedadesPorCambioEnFechaDeFinPorEdicion(TProgramable renglon, object valueFechaInicio, object valueFechaFin, bool programaSegunRendimiento)
        {
            var fechaDeInicio = Convert.ToDateTime(valueFechaInicio);
            var fechaDeTermino = Convert.ToDateTime(valueFechaFin);
            // Both ends are moved to working days. The start moves forward and the end moves
            // backward.
            renglon.FechaInicio = EstableceFechaEnDiaLaboral(fechaDeInicio, TipoFecha.FechaInicio);
            renglon.FechaFin = EstableceFechaEnDiaLaboral(fechaDeTermino, TipoFecha.FechaFin);
            renglon.Esfuerzo = Math.Ceiling(schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones) * 1000000) / 1000000;
            renglon.DiasCalendario = fechasProgramaService.ObtieneDiasCalendario(renglon.FechaInicio, renglon.FechaFin);
            renglon.DiasTrabajables = (decimal)(renglon.Esfuerzo) / 8;
            renglon.ProgramaSegunRendimiento = programaSegunRendimiento;
            return renglon;
        }


        public TProgramable EstablecePropiedadesPorCambioEnDiasTrabajables(TProgramable renglon, double diasTrabajables)
        {
            var fechaDeTermino = ObtieneFechaNueva(renglon, diasTrabajables);

            renglon.FechaFin = EstableceFechaEnDiaLaboral(fechaDeTermino, TipoFecha.FechaFin);
            renglon.Esfuerzo = Math.Ceiling(schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones) * 1000000) / 1000000;
            renglon.DiasCalendario = fechasProgramaService.ObtieneDiasCalendario(renglon.FechaInicio, renglon.FechaFin);
            renglon.DiasTrabajables = (decimal)(renglon.Esfuerzo) / 8;
            return renglon;
        }

        public TProgramable EstablecePropiedadesPorCambioEnDiasCalendario(TProgramable renglon, double dias)
        {
            var diasCalendario = dias;
            var valorEntero = Math.Truncate(diasCalendario);
            // This rounds the calendar days to an offset from the start. A fraction of .5 or less
            // drops to the previous whole day, so 3.4 gives an offset of 2 (three days counting
            // the start day), while 3.7 gives 3.
            valorEntero = (diasCalendario - valorEntero <= 0.5) ? valorEntero - 1 : valorEntero;
            var calDatetime = renglon.FechaInicio.AddDays(valorEntero);
            // The work up to the end of the target day is measured and then replayed from the
            // start. This places the finish at the last working moment on or before that day,
            // instead of on a non-working day.
            var work = schedule.GetWork(renglon.FechaInicio, calDatetime.Date.AddDays(1));
            calDatetime = schedule.GetFinish(renglon.FechaInicio, work);
            renglon.FechaFin = EstableceFechaEnDiaLaboral(calDatetime, TipoFecha.FechaFin);
            renglon.Esfuerzo = Math.Ceiling(schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones) * 1000000) / 1000000;
            renglon.DiasCalendario = fechasProgramaService.ObtieneDiasCalendario(renglon.FechaInicio, renglon.FechaFin);
            renglon.DiasTrabajables = (decimal)(renglon.Esfuerzo) / 8;
            return renglon;
        }

        /// <summary>
        /// CreaTarea method.
        /// </summary>
        /// <param name="renglon">The renglon.</param>
        /// <param name="fecha">The fecha.</param>
        public void CreaTarea(TProgramable renglon, DateTime fecha, decimal cantidadProgramada, bool programaSegunRendimiento)
        {
            AsignaCantidadProgramada(renglon, cantidadProgramada);
            // The row is flagged as programmed before the children and distributions are
            // processed, so the roll-up in ActualizaProgramacionDeAgrupadorPadre counts it.
            renglon.EstaProgramada = true;

            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var renglonHijo in renglon.RenglonesHijos)
                {
                    // A child group receives the parent's programmed value unchanged. A child
                    // activity receives its quantity scaled by cantidadProgramada/100. For
                    // example, a child quantity of 40 with a value of 50 gives 20.
                    decimal cantidadProgramadaHijo =
                        renglonHijo.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador
                        ? cantidadProgramada
                            : renglonHijo.Cantidad * cantidadProgramada / 100;
                    CreaTarea(renglonHijo, fecha, cantidadProgramadaHijo, programaSegunRendimiento);
                }
            }
            else
            {
                EstablecePropiedadesPorCambioEnFechaDeFin(renglon, fecha, programaSegunRendimiento);             
                renglon.DistribucionesEditadas = false;
                renglon.CantidadesDistribuidas = true;
                
                CalculaDistribucionesConcepto(renglon, renglon.FechaInicio, renglon.FechaFin, renglon.CantidadProgramada, renglon.ProgramaSegunRendimiento);
                ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);
            }

            changeTracker.TrackAddOrUpdate(renglon);
        }

        private void EstableceFechaInicioSinProgramar(TProgramable renglon, DateTime fecha)
        {
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                EstableceFechaInicioDeAgrupador(renglon, fecha);
            }
            else
            {
                EstableceFechaInicioDeActividad(renglon, fecha);
            }
        }

        private void EstableceFechaInicioDeActividad(TProgramable renglon, DateTime fecha)
        {
            EstablecePropiedadesPorCambioEnFechaDeinicio(renglon, fecha, TipoMovimiento.Manual);
            ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);
            changeTracker.TrackAddOrUpdate(renglon);
        }

        /// <summary>
        /// A group without a schedule passes the date to every child, recursively.
        /// </summary>
        private void EstableceFechaInicioDeAgrupador(TProgramable renglonAgrupador, DateTime fecha)
        {
            foreach (var renglonHijo in renglonAgrupador.RenglonesHijos)
            {
                EstableceFechaInicioSinProgramar(renglonHijo, fecha);
            }

            changeTracker.TrackAddOrUpdate(renglonAgrupador);
        }

        /// <summary>
        /// Mueve un renglon del sistema a la fecha indicada.
        /// <remarks>
        /// Si el renglon está compuesto de otros renglones, entonces mueve
        /// todos y cada uno de los renglones existentes en él (agrupador).
        /// </remarks>
        /// </summary>
        public void MueveTarea(TProgramable renglon, DateTime fechaInicioPropuesta, TipoMovimiento tipoMovimiento)
        {
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                MueveAgrupador(renglon, fechaInicioPropuesta, tipoMovimiento);
            else
                MueveActividad(renglon, fechaInicioPropuesta, tipoMovimiento);

            //Obtiene los agrupadores de los renglonesModificados en el método
            agrupadoresModificados = ObtenerAgrupadoresPorActualizar(renglonesModificados);

            ActualizaProgramacionDeAgrupadores(agrupadoresModificados, tipoMovimiento);
        }
        /// <summary>
        /// Mueve un renglon tipo Actividad
        /// </summary>
        /// <param name="renglon">Objeto Actividad a mover</param>
        /// <param name="fechaInicioSolicitada">La fecha a la que se moverá la actividad</param>
        /// <param name="tipoMovimiento">Tipo de movimiento de la Actividad</param>
        public void MueveActividad(TProgramable renglon, DateTime fechaInicioSolicitada, TipoMovimiento tipoMovimiento)
        {
            // Este renglon fue movido con anterioridad. Probablemente sea el renglon que lanza el movimiento.
            // salimos.
            if (renglonesModificados.Contains(renglon))
            {
                return;
            }

            var fechaFinOriginal = renglon.FechaFin;
            IList<DateTime> fechasLista = new List<DateTime>();

            fechasLista.Add(fechaInicioSolicitada);
            // Moves caused by links or groups never pull a task before the start it was last given
            // manually.
            if(tipoMovimiento!=TipoMovimiento.Manual)
                fechasLista.Add(renglon.FechaInicioOriginal);

            // Recalcula las fechas del renglon actual
            EstablecePropiedadesPorCambioEnFechaDeinicio(renglon, fechasLista.Max(), tipoMovimiento);
            // The interruption dates are rebuilt after the new start is set, because they are
            // derived from work offsets measured from the start.
            RebuildInterruptionDates(renglon);

            // When the distributions were not edited by hand, they are recalculated over the new
            // range. Otherwise the hand-edited per-day quantities are re-mapped onto working days.
            if (!renglon.DistribucionesEditadas)
            {
                // Calcular distribuciones inicializa la matriz con la última fecha de inicio de todas las fechas contenidas en el renglon
                CalculaDistribucionesConcepto(renglon, renglon.FechaInicio, renglon.FechaFin, renglon.CantidadProgramada, renglon.ProgramaSegunRendimiento);
                
            }
            //Se agregó el Count>0 ya que si el renglon NO tiene cantidadesPorDia entonces ya está desfasado de la estimacion.
            else if (renglon.CantidadesPorDia.Count > 0)
            {                                

                // Con éste método se reestablece la parte del calendario laboral que sí corresponde a la duración
                AjustaDistribuciones(renglon);

                // Max del estimado
                var fechaFinDistribuciones = renglon.DistribucionDiaria.Keys.Max();

                // This is the working time that falls after the last day that has a distributed
                // quantity. When it is positive, the end is shortened so that the task covers only
                // the days that have quantities.
                double esfuerzoFueraEstimado = schedule.GetWork(fechaFinDistribuciones.Date.AddDays(1), renglon.FechaFin);
                DateTime fechaFin = renglon.FechaFin;
                if (esfuerzoFueraEstimado > 0 ) //El esfuerzo sobrepasa la estimacion de las cantidades
                {
                    var esfuerzoDentroDeEstimado = renglon.Esfuerzo - esfuerzoFueraEstimado;
                    fechaFin = CalculaFechaFinPorEsfuerzo(renglon, esfuerzoDentroDeEstimado, renglon.ProgramaSegunRendimiento);
                }

                DateTime fechaInicio = renglon.FechaInicio;
                EstableceFechaFin(renglon, fechaInicio, fechaFin, true);//Calcula por relacion de unidades.

                //Eliminar cantidades sobrantes
                if (renglon.CantidadesPorDia.Keys.Max().Date > fechaFin.Date)
                {
                    var cantidadesPorDia = renglon.CantidadesPorDia;
                    foreach (var cantidadesPorDiaFueraDelRenglon in renglon.CantidadesPorDia.Where(d => d.Key.Date > fechaFin.Date).ToList())
                        cantidadesPorDia.Remove(cantidadesPorDiaFueraDelRenglon);
                    renglon.CantidadesPorDia = cantidadesPorDia;
                }
            }

            // This runs on both paths, so the weekly, fortnightly and monthly distributions always
            // follow the per-day values.
            servicioDistribucion.CompletaDistribuciones(renglon);

            renglon.CantidadesDistribuidas = true;

            // Agrega a la lista de renglonesModificados
            renglonesModificados.Add(renglon);
            changeTracker.TrackAddOrUpdate(renglon);

            // Successors are re-linked only when the end actually changed, which limits cascades
            // through the link graph.
            if (renglon.FechaFin != fechaFinOriginal && renglon.VinculosSucesoras.Count() > 0 )
            {
                ProcesaVinculosSucesoras(renglon, tipoMovimiento);
            }
        }

        /// <summary>
        /// Mueve un renglon tipo Agrupador
        /// </summary>
        /// <param name="renglonAgrupador">Objeto Agrupador a mover</param>
        /// <param name="fechaInicioPropuesta">La fecha a la que se moverá la actividad</param>
        /// <param name="tipoMovimiento">Tipo de movimiento de la Actividad</param>
        public void MueveAgrupador(TProgramable renglonAgrupador, DateTime fechaInicioPropuesta, TipoMovimiento tipoMovimiento)
        { 
            // Busca el día inicial del agrupador;
            DateTime fechaInicialAgrupador = renglonAgrupador.FechaInicio;
            DateTime nuevaFechaInicioOrigen = EstableceFechaEnDiaLaboral(fechaInicioPropuesta, TipoFecha.FechaInicio);
            
            // The slip is measured in working hours, not calendar days. This lets children keep
            // their relative working position across weekends and holidays.
            double deslizamiento = schedule.GetWork(fechaInicialAgrupador, nuevaFechaInicioOrigen); //tiene quedar en double
            foreach (var renglonHijo in renglonAgrupador.RenglonesHijos)
            {
                if (renglonHijo.EstaProgramada && !renglonesModificados.Contains(renglonHijo))//comprueba que no haya sido movido
                {
                    double work = schedule.GetWork(fechaInicialAgrupador, renglonHijo.FechaInicio);
                    // Children that started together with the group start exactly at the new group
                    // start. The others are shifted by the same amount of working time as the
                    // group, so their working-time offset from the group start is kept.
                    var fechaPosible = work == 0 ? nuevaFechaInicioOrigen : ObtieneFechaInicioSiguiente(renglonHijo.FechaInicio, deslizamiento);
                    double workPosible = schedule.GetWork(nuevaFechaInicioOrigen, fechaPosible);
                    // When the candidate's work offset from the new group start differs from the
                    // old offset to 4 decimals, the candidate is placed at the old work offset
                    // from the new group start.
                    if (Math.Round(workPosible, 4) != Math.Round(work, 4))
                    {
                        fechaPosible = schedule.GetFinish(nuevaFechaInicioOrigen, work);
                    }

                    if (renglonHijo.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                    {
                        MueveAgrupador(renglonHijo, fechaPosible, tipoMovimiento);
                    }
                    else
                    {
                        
                        MueveActividad(renglonHijo, fechaPosible, tipoMovimiento);
                    }
                }
            }

            if (tipoMovimiento == TipoMovimiento.Manual)
                renglonAgrupador.FechaInicioOriginal = renglonAgrupador.FechaInicio;

            renglonesModificados.Add(renglonAgrupador);
            changeTracker.TrackAddOrUpdate(renglonAgrupador);
        }

        private DateTime ObtieneFechaInicioSiguiente(DateTime fecha, double esfuerzo)
        {
            DateTime fechaSiguiente = schedule.GetFinish(fecha, esfuerzo);
            // This is the last working moment of the day of fecha. When advancing by the effort
            // ends exactly there, the next start is moved to the start of the following working
            // day, so a successor does not begin at the very end of a day.
            DateTime finDelDia = schedule.GetFinish(schedule.GetStart(fecha.Date), schedule.GetWork(fecha.Date, fecha.Date.AddHours(23.99)));

            if (fechaSiguiente == finDelDia)
                fechaSiguiente = schedule.GetStart(schedule.GetFinish(fechaSiguiente, 0.01).Date);

            return fechaSiguiente;
        }

        private IList<DateTime> ObtieneFechasPorVinculosDeAgrupador(TProgramable renglonAgrupador)

        {
            // This group's predecessors and those of its ancestor groups are collected.
            IList<DateTime> fechas = new List<DateTime>();
            if (renglonAgrupador.VinculosPredecesoras.Count() > 0)
                fechas.Add(AjustaFechaInicioPorVinculosPredecesores(renglonAgrupador.VinculosPredecesoras.ToList()));
            if (renglonAgrupador.RenglonPadre != null)
                foreach (var fechaPadre in ObtieneFechasPorVinculosDeAgrupador(renglonAgrupador.RenglonPadre))
                    fechas.Add(fechaPadre);

            return fechas;
        }

        /// <summary>
        /// Reajusta las distribuciones de las cantidades por rango de fechas
        /// </summary>
        /// <param name="renglon"></param>
        public void AjustaDistribuciones(TProgramable renglon)
        {
            var nuevasCantidadesPorDia = new Dictionary<DateTime, decimal>();
            var fechaCorregida = renglon.FechaInicio.Date;

            var fechaInicial = renglon.CantidadesPorDia.Keys.Min();
            var cantidadesPorDia = renglon.CantidadesPorDia;

            //Existen espacios vacios entre las fechas de la matriz estimada
            // agrega entradas vacias dentro del rango de fechas de la matriz para el calendario laboral
            for (; fechaInicial <= renglon.CantidadesPorDia.Keys.Max(); fechaInicial = fechaInicial.AddDays(1))
            {
                if (cantidadesPorDia.Select(d => d.Key.Date).Contains(fechaInicial) == false)
                    cantidadesPorDia.Add(fechaInicial, 0);
            }

            //Ajustar las distribuciones con el calendario laboral
            //Los días no laborables dentro del rango se agregan al diccionario de cantidades con valor 0
            foreach (var kvp in cantidadesPorDia.OrderBy(o => o.Key))
            {
                while (!schedule.IsWorkingDay(fechaCorregida))
                {
                    nuevasCantidadesPorDia.Add(fechaCorregida, 0);
                    fechaCorregida = fechaCorregida.AddDays(1);
                    // The filling of non-working days stops once it passes the task end, so it
                    // cannot run past the range.
                    if (fechaCorregida.Date > renglon.FechaFin.Date) break;
                }

                if (schedule.IsWorkingDay(kvp.Key))
                {
                    nuevasCantidadesPorDia.Add(fechaCorregida, kvp.Value);
                    fechaCorregida = fechaCorregida.AddDays(1);
                }

            }
            renglon.CantidadesPorDia = nuevasCantidadesPorDia;
        }

        /// <summary>
        /// Asigna la cantidad programada del renglon.
        /// </summary>
        /// <param name="renglon">The renglon.</param>
        /// <param name="cantidad">The cantidad.</param>
        private void AsignaCantidadProgramada(TProgramable renglon, decimal cantidad)
        {
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Actividad)
            {
                // For activities the quantity is added to the current programmed amount, not
                // replacing it, after rounding to the configured decimals. Groups always take
                // their full quantity.
                renglon.CantidadProgramada += Math.Round(cantidad, decimalesCantidad);
            }
            else
            {
                renglon.CantidadProgramada = renglon.Cantidad;
            }
        }

        /// <summary>
        /// CambiaDuracionDeTarea method.
        /// </summary>
        /// <param name="renglon">The renglon.</param>
        /// <param name="cantidadProgramada">The renglon cantidad Programada.</param>
        /// <param name="diaInicio">The dia en que inicia.</param>
        /// <param name="diaFin">The día en que termina.</param>
        public void CambiaDuracionDeTarea(TProgramable renglon, DateTime fechaFinNueva, decimal cantidadProgramada, DateTime diaInicio, DateTime diaFin, bool programaSegunRendimiento = false)
        {            
            // Se agregó la comprobación para remover la interrupción que está siendo sustituida por rangos.
            foreach (var i in renglon.InterrupcionesFechas.ToList())
            {
                //  Si la la fecha final de la interrupción es por lo menos menor o igual
                //      la fecha de final de la tarea, eliminar la interrupción si la fecha
                //      en la que inicia la interrupción está dentro del rango de trabajo.

                if (i.Value >= fechaFinNueva)
                {
                    renglon.InterrupcionesFechas.Remove(i.Key);
                    ActualizarInterrupcionesDesdeFechas(renglon);

                    fechaFinNueva = fechaFinNueva.Date >= i.Key.Date ? i.Key : fechaFinNueva;
                    
                }
            }

            EstablecePropiedadesPorCambioEnFechaDeFin(renglon, fechaFinNueva, programaSegunRendimiento);

            AsignaCantidadProgramada(renglon, cantidadProgramada);
            
            CalculaDistribucionesConcepto(renglon, diaInicio, diaFin, cantidadProgramada, renglon.ProgramaSegunRendimiento);

            // Se implementó debido a que los cambios realizados a la fecha de la tarea por tipear manualmente la fecha
            // no estaban reflejándose en las tareas predecesoras y sucesoras. Asimismo, en agrupadores predecesores
            // y sucesores.
            if (renglon.VinculosSucesoras.Count() > 0)
            {
                ProcesaVinculosSucesoras(renglon, TipoMovimiento.PorVinculo);
            }

            ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);

            
            changeTracker.TrackAddOrUpdate(renglon);
        }

        public void CambiaDuracionDeTarea(TProgramable renglon, DateTime fechaFinActividad, DateTime diaInicio, DateTime diaFin, bool calculaUnidadesEjecutoras)
        {
            // Se agregó la comprobación para remover la interrupción que está siendo sustituida por rangos.
            foreach (var i in renglon.InterrupcionesFechas.ToList())
            {
                //  Si la la fecha final de la interrupción es por lo menos menor o igual
                //      la fecha de final de la tarea, eliminar la interrupción si la fecha
                //      en la que inicia la interrupción está dentro del rango de trabajo.

                if (i.Value >= fechaFinActividad)
                {
                    renglon.InterrupcionesFechas.Remove(i.Key);
                    ActualizarInterrupcionesDesdeFechas(renglon);

                    fechaFinActividad = fechaFinActividad.Date >= i.Key.Date ? i.Key : fechaFinActividad;
                }
            }

            var programaSegunRendimiento = renglon.ProgramaSegunRendimiento;
            EstablecePropiedadesPorCambioEnFechaDeFin(renglon, fechaFinActividad, programaSegunRendimiento, calculaUnidadesEjecutoras);
            if (renglon.DistribucionesEditadas)
                AjustaDistribuciones(renglon);
            else            
                CalculaDistribucionesConcepto(renglon, diaInicio, diaFin, renglon.CantidadProgramada, renglon.ProgramaSegunRendimiento);           



            // Se implementó para que se impacten las predecesoras y agrupadores predecesores 
            // al cambiar de fecha. Toma en cuenta vínculos tipo M-M, M-E, E-M, E-E
            if (renglon.VinculosSucesoras.Count > 0)
            {
                ProcesaVinculosSucesoras(renglon, TipoMovimiento.PorVinculo);
            }

            ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);

            changeTracker.TrackAddOrUpdate(renglon);
        }

        private void EstableceRangoDeFechasPorEdicion(TProgramable renglon, DateTime fechaInicio, DateTime fechaFin)
        {
            bool programaSegunRendimiento = false;
            if (!renglon.DistribucionesEditadas)
            {
                CalculaDistribucionesConcepto(renglon, fechaInicio, fechaFin, renglon.CantidadProgramada, programaSegunRendimiento);
            }

            EstablecePropiedadesPorCambioEnFechaDeFinPorEdicion(renglon, fechaInicio, fechaFin, programaSegunRendimiento);

            ActualizarInterrupcionesDesdeFechas(renglon);

            // Se implementó para que se impacten las predecesoras y agrupadores predecesores 
            // al cambiar de fecha. Toma en cuenta vínculos tipo M-M, M-E, E-M, E-E
            if (renglon.VinculosPredecesoras.Count() > 0)
            {
                AjustaFechaInicioPorVinculosPredecesores(renglon.VinculosPredecesoras.ToList());
            }

            if (renglon.VinculosSucesoras.Count() > 0)
            {
                ProcesaVinculosSucesoras(renglon, TipoMovimiento.PorVinculo);
            }

            ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);

            changeTracker.TrackAddOrUpdate(renglon);
        }

        public void AjustaDistribucion( TProgramable renglon, 
                                        decimal valor, 
                                        decimal valorAnterior, 
                                        DateTime fechaIniPeriodo,
                                        TipoDeDistribucionEnGantt distribucionActual, 
                                        TipoDeEscalaDistribucion escalaActual)
        {
            if (renglon.TipoRenglonPrograma != TipoRenglonPrograma.Actividad)
                throw new ArgumentException(PresentationMessage.SERVICIOS_MODIFICACION_DISTRIBUCIONES_INVALIDA_EN_AGRUPADORES);

            // Amounts are converted to quantities through the unit price, and a zero price gives
            // 0. Percentages become quantities of the row's total quantity. The flags are checked
            // independently.
            if ((distribucionActual & TipoDeDistribucionEnGantt.Monto) != 0)
            {
                valor = renglon.PrecioUnitario!=0 ? Math.Round(valor / renglon.PrecioUnitario, decimalesCantidad) : 0;
                valorAnterior = renglon.PrecioUnitario!=0 ? Math.Round(valorAnterior / renglon.PrecioUnitario, decimalesCantidad) : 0;
            }
            if ((distribucionActual & TipoDeDistribucionEnGantt.Porcentaje) != 0)
            {
                valor = Math.Round(valor * renglon.Cantidad / 100, decimalesCantidad);
                valorAnterior = Math.Round(valorAnterior * renglon.Cantidad / 100, decimalesCantidad);
            }

            DateTime fechaFinPeriodo;
            // The edited period ends at 23:00 on the last day of the scale period. For a weekly
            // scale starting on the 3rd, that is the 9th at 23:00.
            fechaFinPeriodo = ObtieneFechaFinDePeriodo(fechaIniPeriodo.Date, escalaActual).Date.AddHours(23);

            // Marking the row as edited keeps later moves from recomputing these values.
            renglon.DistribucionesEditadas = true;
            ActualizaDistribucionEditada(renglon, valorAnterior, valor, fechaIniPeriodo, fechaFinPeriodo);
        }

        private static DateTime ObtieneFechaFinDePeriodo(DateTime fecha, TipoDeEscalaDistribucion escala)
        {
            switch (escala)
            {
                case TipoDeEscalaDistribucion.Diaria:
                    return fecha;
                case TipoDeEscalaDistribucion.Semanal:
                    return fecha.AddDays(6);
                case TipoDeEscalaDistribucion.Quincenal:
                    // Fortnights end on the 15th or on the last day of the month.
                    fecha = fecha.Day <= 15 ? new DateTime(fecha.Year, fecha.Month, 15)
                          : new DateTime(fecha.Year, fecha.Month, DateTime.DaysInMonth(fecha.Year, fecha.Month));
                    return fecha;
                case TipoDeEscalaDistribucion.Mensual:
                    return new DateTime(fecha.Year, fecha.Month, DateTime.DaysInMonth(fecha.Year, fecha.Month));
                default:
                    // An unknown scale gives DateTime.MinValue.
                    return new DateTime();
            }
        }
        private void ActualizaDistribucionEditada(TProgramable renglon, 
                                decimal valorAnterior, 
                                decimal nuevoValor, 
                                DateTime fechaInicio, 
                                DateTime fechaFin)
        {
            if (renglon.TipoRenglonPrograma != TipoRenglonPrograma.Actividad)
                throw new ArgumentException(PresentationMessage.SERVICIOS_MODIFICACION_DISTRIBUCIONES_INVALIDA_EN_AGRUPADORES);

            fechaInicio = EstableceFechaEnDiaLaboral(fechaInicio, TipoFecha.FechaInicio);

            // Editing a period on an unprogrammed row programs it over that period.
            if (!renglon.EstaProgramada)
            {
                EstableceFechaInicio(renglon, fechaInicio, TipoMovimiento.Manual);
                EstablecePropiedadesPorCambioEnFechaDeFin(renglon, fechaFin, renglon.ProgramaSegunRendimiento);

                renglon.EstaProgramada = true;
            }
            else
            {
                DateTime fechaOrigen = renglon.FechaInicio;
                DateTime fechaTermino = renglon.FechaFin;
                
                // The range is widened only when the edited period falls outside the current start
                // or end.
                if (fechaInicio.Date < fechaOrigen.Date)
                {
                    if (fechaOrigen <= fechaInicio || fechaOrigen >= fechaFin)
                    {
                        EstablecePropiedadesPorCambioEnFechaDeinicio(renglon, fechaInicio, TipoMovimiento.Manual);
                        EstablecePropiedadesPorCambioEnFechaDeFin(renglon, fechaTermino, renglon.ProgramaSegunRendimiento, true);
                    }
                }
                if (fechaFin.Date > fechaTermino.Date)
                {
                    if (fechaTermino <= fechaInicio || fechaTermino >= fechaFin)
                    {
                        EstableceRangoDeFechas(renglon, fechaOrigen, fechaFin.Date > fechaTermino.Date ? fechaFin : fechaTermino);
                    }
                }
            }

            renglon.CantidadesDistribuidas = true;

            // The new value replaces the old one inside the period after the dates have been
            // widened.
            servicioDistribucion.ActualizaDistribucionPorEdicion(renglon, nuevoValor, valorAnterior, fechaInicio, fechaFin);
            changeTracker.TrackAddOrUpdate(renglon);
            ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);
        }

        /// <summary>
        /// Regresa el objeto y sus hijos (en caso de agrupador)
        /// a sus fechas actuales.       
        /// </summary>
        /// <param name="fechaInicioBase"></param>
        public void ReiniciarActividad(TProgramable renglon, DateTime fechaInicioBase, bool eliminarVinculos = true)
        {
            if (!renglon.EstaProgramada)
                return;

            ReiniciaRenglon(renglon, fechaInicioBase, eliminarVinculos);
        }

        private void ReiniciaRenglon(TProgramable renglon, DateTime fechaInicioBase, bool eliminarVinculos)
        {
            // The row is tracked before being cleared, and again at the end, so that it is
            // recorded as changed.
            ChangeTrackerRenglones.TrackAddOrUpdate(renglon);

            renglon.CantidadesDistribuidas = false;
            renglon.FechaInicio = fechaInicioBase;
            renglon.FechaFin = fechaInicioBase;
            renglon.FechaInicioOriginal = renglon.FechaInicio;
            renglon.Esfuerzo = 0.0;
            renglon.CantidadProgramada = 0.0M;
            renglon.CantidadProgramadaAnterior = 0.0M;
            renglon.TotalProgramado = 0.0M;


            renglon.EstaProgramada = false;
            renglon.DiasCalendario = 0;
            renglon.DiasTrabajables = 0;
            // The interruption collections become empty and the distribution collections become
            // null. Code that enumerates the distributions needs them re-created first.
            renglon.Interrupciones = new Dictionary<double, double>();
            renglon.InterrupcionesFechas = new Dictionary<DateTime, DateTime>();
            renglon.CantidadesPorDia = null;
            renglon.DistribucionSemanal = null;
            renglon.DistribucionQuincenal = null;
            renglon.DistribucionMensual = null;
            renglon.ProgramaSegunRendimiento = false;
            renglon.DistribucionesEditadas = false;

            // Links are kept when the caller reprograms the same row, as
            // AjustaProgramaEnBaseARendimientos does.
            if (eliminarVinculos) //Mantener o eliminar los vinculos
                EliminaVinculosDeRenglones(new List<TProgramable> { renglon });

            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var renglonHijo in renglon.RenglonesHijos)
                {
                    // Only programmed children are reset. Unprogrammed ones keep their dates.
                    if (renglonHijo.EstaProgramada)
                        ReiniciaRenglon(renglonHijo, fechaInicioBase, eliminarVinculos);
                }
            }
            else
            {
                // Only activities trigger the roll-up. A group's children do it through their own
                // reset.
                ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);
            }

            changeTracker.TrackAddOrUpdate(renglon);
        }

        /// <summary>
        /// Calcula las distribuciones del concepto de acuerdo al estimado
        /// Utilizado al cambiar la fecha de finalización, o la cantidad programada en un
        /// concepto.
        /// </summary>
        /// <param name="renglon"></param>
        public void CalculaDistribucionesConcepto(TProgramable renglon, DateTime diaInicio, DateTime diaFin, decimal cantidadPorDistribuir, bool programaSegunRendimiento)
        {
            // Every distribution recalculation tracks the row as changed.
            servicioDistribucion.CalculaDistribuciones(renglon, diaInicio, diaFin, cantidadPorDistribuir);

            ChangeTrackerRenglones.TrackAddOrUpdate(renglon);
        }        

        /// <summary>
        /// Actualiza progarmación de agrupador
        /// </summary>
        /// <param name="renglonAgrupador"></param>
        public void ActualizaProgramacionDeAgrupadorPadre(TProgramable renglonAgrupador, TipoMovimiento tipoMovimiento)
        {
            if (renglonAgrupador == null)
                return;
            ActualizaProgramacionDeAgrupador(renglonAgrupador, tipoMovimiento);

            if (renglonAgrupador.RenglonPadre != null)
                ActualizaProgramacionDeAgrupadorPadre(renglonAgrupador.RenglonPadre, tipoMovimiento);
        }

        /// <summary>
        /// Actualiza progarmación de agrupador
        /// </summary>
        public void ActualizaProgramacionDeAgrupadores(IList<TProgramable> agrupadoresPorActualizar, TipoMovimiento tipoMovimiento)
        {
            // Each pass rolls up the given groups and then recurses on their distinct parents
            // until it reaches the root. A null parent ends that branch.
            IList<TProgramable> siguienteListaDe_agrupadoresPorActualizar = new List<TProgramable>();

            foreach (var renglonAgrupador in agrupadoresPorActualizar)
            {
                if(renglonAgrupador != null)
                {
                    ActualizaProgramacionDeAgrupador(renglonAgrupador, tipoMovimiento);
                    siguienteListaDe_agrupadoresPorActualizar.Add(renglonAgrupador);
                }
            }

            if (siguienteListaDe_agrupadoresPorActualizar.Count() > 0)
            {
                agrupadoresPorActualizar = ObtenerAgrupadoresPorActualizar(siguienteListaDe_agrupadoresPorActualizar);
                ActualizaProgramacionDeAgrupadores(agrupadoresPorActualizar, tipoMovimiento);
            }
        }

        /// <summary>
        /// Actualiza información del agruparodor según los rangos de programación 
        /// de las actividades o agrupadores contenidos.
        /// </summary>
        /// <param name="renglonAgrupador"></param>
        public void ActualizaProgramacionDeAgrupador(TProgramable renglonAgrupador, TipoMovimiento tipoMovimiento)
        {
            if (renglonAgrupador == null || renglonAgrupador.RenglonesHijos == null)
                return;
            
            var fechaFinOriginal = renglonAgrupador.FechaFin;
            // The root row is recalculated but never tracked as changed.
            if (renglonAgrupador.TipoRenglonPrograma != TipoRenglonPrograma.Raiz)
                changeTracker.TrackAddOrUpdate(renglonAgrupador);

            // Only programmed children count. With none, the group is reset to an unprogrammed
            // zero-length row at its earliest child start (or today if it has no children), and
            // its links are removed.
            var renglonesProgramados = renglonAgrupador.RenglonesHijos.Where(r => r.EstaProgramada).ToList();
            if (renglonesProgramados.Count() == 0)
            {
                renglonAgrupador.EstaProgramada = false;
                renglonAgrupador.FechaInicio = renglonAgrupador.RenglonesHijos.Count > 0 ? renglonAgrupador.RenglonesHijos.Min(rh => rh.FechaInicio) : DateTime.Today;
                renglonAgrupador.FechaInicioOriginal = renglonAgrupador.FechaInicio;
                renglonAgrupador.FechaFin = renglonAgrupador.FechaInicio;
                renglonAgrupador.Esfuerzo = 0;
                renglonAgrupador.DiasCalendario = 0;
                renglonAgrupador.DiasTrabajables = 0;
                renglonAgrupador.CantidadProgramada = 0;
                renglonAgrupador.TotalProgramado = 0;
                renglonAgrupador.Remanente = 0;

                EliminaVinculosDeRenglones(new List<TProgramable> { renglonAgrupador });
            }
            else
            {
                renglonAgrupador.FechaInicio = renglonesProgramados.Min(f => f.FechaInicio);
                renglonAgrupador.FechaInicioOriginal = renglonesProgramados.Min(f => f.FechaInicioOriginal);
                renglonAgrupador.FechaFin = renglonesProgramados.Max(f => f.FechaFin);
                // The group effort covers its whole span on the calendar, including gaps between
                // children, and ignores interruptions.
                renglonAgrupador.Esfuerzo = schedule.GetWork(renglonAgrupador.FechaInicio, renglonAgrupador.FechaFin);
                renglonAgrupador.DiasCalendario = fechasProgramaService.ObtieneDiasCalendario(renglonAgrupador.FechaInicio, renglonAgrupador.FechaFin);
                renglonAgrupador.DiasTrabajables = fechasProgramaService.ObtieneDiasTrabajables(renglonAgrupador.FechaInicio, renglonAgrupador.FechaFin);
                renglonAgrupador.EstaProgramada = true;
                renglonAgrupador.CantidadProgramada = renglonAgrupador.Cantidad;
                renglonAgrupador.TotalProgramado = renglonesProgramados.Sum(s => s.TotalProgramado);
            }

            servicioDistribucion.RecalculaDistribucionesAgrupador(renglonAgrupador);

            // A group whose end moved pushes its successors the same way an activity does.
            if (fechaFinOriginal != renglonAgrupador.FechaFin && renglonAgrupador.VinculosSucesoras.Count() > 0 )
            {
                ProcesaVinculosSucesoras(renglonAgrupador, tipoMovimiento);
            }
        }

        /// <summary>
        /// Agrega una interrupción al elemento seleccionado 
        /// </summary>
        /// <param name="renglon">Renglon al que se creará la interrupción</param>
        /// <param name="renglonFechaInicioNueva">Fecha de la actividad a partir de la cual comienza la interrupción</param>
        /// <param name="renglonFechaFinNueva">Fecha en la que finaliza la interrupción. Calculado sumando a la misma fecha los días de interrupción indicados</param>
        /// <param name="interrupcionFechaInicio">Fecha a partir de la cual "finaliza" a la actividad y debe "iniciar" el rango de fechas</param>
        /// <param name="interrupcionFechaFin">Fecha a la que debe iniciar la actividad</param>
        public void CreaInterrupcion(TProgramable renglon, DateTime renglonFechaInicioNueva, DateTime renglonFechaFinNueva, DateTime interrupcionFechaInicio, DateTime interrupcionFechaFin)
        {
            // Adding an interruption marks the distributions as edited. Later moves then re-map
            // the existing per-day quantities instead of recalculating them.
            renglon.DistribucionesEditadas = true;
            if (EsInterrupcionValida(interrupcionFechaInicio, interrupcionFechaFin))
            {
                interrupcionFechaInicio = EstableceFechaEnDiaLaboral(interrupcionFechaInicio, TipoFecha.FechaInicio);
                interrupcionFechaFin = EstableceFechaEnDiaLaboral(interrupcionFechaFin, TipoFecha.FechaFin);

                // The existing pairs are copied and the dictionary is replaced, so every
                // interruption, old and new, is re-added against the new end date by the loop
                // below.
                List<KeyValuePair<DateTime, DateTime>> pares_interrupciones = new List<KeyValuePair<DateTime, DateTime>>();
                foreach (var item in renglon.InterrupcionesFechas) { pares_interrupciones.Add(item); }

                pares_interrupciones.Add(new KeyValuePair<DateTime, DateTime>(interrupcionFechaInicio, interrupcionFechaFin));
                renglon.InterrupcionesFechas = new Dictionary<DateTime, DateTime>();

                //Si las fechas recibidas (La fecha final de la actividad), no terminan en día no laboral reasignar la fecha de la actividad sin considerar inter
                if (renglon.FechaInicio != renglonFechaInicioNueva)
                {
                    EstablecePropiedadesPorCambioEnFechaDeinicio(renglon, renglonFechaInicioNueva, TipoMovimiento.Manual);
                    EstablecePropiedadesPorCambioEnFechaDeFin(renglon, renglonFechaFinNueva, renglon.ProgramaSegunRendimiento, true);
                }

                // Se cambia la lógica a que las interrupciones se van almacenden sin importar la parte de la interrupción que sea
                // y después se calculen una por una en el ciclo for
                foreach(var i in pares_interrupciones)
                    CreaInterrupcionFechas(renglon, i.Key, i.Value, renglonFechaFinNueva);

                ActualizarInterrupcionesDesdeFechas(renglon);                   
            
            }
            else
            {
                if (renglon.FechaInicio != renglonFechaInicioNueva)
                {
                    EstablecePropiedadesPorCambioEnFechaDeinicio(renglon, renglonFechaInicioNueva, TipoMovimiento.Manual);
                    EstablecePropiedadesPorCambioEnFechaDeFin(renglon, renglonFechaFinNueva, renglon.ProgramaSegunRendimiento, true);
                }
            }
        }

        public void CreaInterrupcionFechas(TProgramable renglon, DateTime interrupcionFechaInicio, DateTime interrupcionFechaFin, DateTime renglonFechaFinNueva)
        {
            renglon.InterrupcionesFechas.Add(interrupcionFechaInicio, interrupcionFechaFin);

            // Each added interruption resets the end to 23:00 of the working day reached from the
            // given end. Starting from the end date, that day is found forward rather than
            // backward.
            renglon.FechaFin = EstableceFechaEnDiaLaboral(renglonFechaFinNueva, TipoFecha.FechaInicio).Date.AddHours(23);
        }

        /// <summary>
        /// Actualiza el diccionario de interrupciones en cada renglon.
        /// </summary>
        /// <param name="renglon"></param>
        public void ActualizarInterrupcionesDesdeFechas(TProgramable renglon)
        {
            // The work-offset dictionary is rebuilt from the date pairs. InterrupcionesFechas must
            // be non-null when this runs.
            renglon.Interrupciones = new Dictionary<double, double>();

            foreach (var i in renglon.InterrupcionesFechas.OrderBy(k => k.Key))
            {
                // Each interruption's position is stored as the work from the task start, and the
                // interruptions already added are passed in. Ordering by start date is therefore
                // required so that earlier interruptions shift the later offsets.
                double fromStart = schedule.GetWork(renglon.FechaInicio, i.Key, renglon.Interrupciones);
                double work = schedule.GetWork(i.Key, i.Value);
                renglon.Interrupciones.Add(fromStart, work);
            }
        }

        /// <summary>
        /// Verifica que el rango de fechas sea válido para(no de valor 0)
        /// </summary>
        /// <param name="renglon"></param>
        public bool EsRangoValido(TProgramable renglon, DateTime rangoFechaInicio, DateTime rangoFechaFin)
        {
            // A range with no working time is rejected.
            if (Convert.ToDecimal(schedule.GetWork(rangoFechaInicio, rangoFechaFin)) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verifica que la interrupcion contenga días laborales
        /// </summary>
        public bool EsInterrupcionValida(DateTime interrupcionFechaInicio, DateTime interrupcionFechaFin)
        {
            DateTime fecha;
            for (fecha = interrupcionFechaInicio.Date; fecha <= interrupcionFechaFin.Date; fecha = fecha.AddDays(1))
            {
                if (schedule.IsWorkingDay(fecha))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Permite añadir vínculos entre renglones
        /// </summary>
        /// <param name="renglonOrigen">Renglón que generará la fecha para el movimiento del renglón destino</param>
        /// <param name="renglonDestino">Renglón que será movido de acuerdo a la fecha de inicio o fin de renglon origen</param>
        /// <param name="tipoDeVinculo">Tipo de vínculo FinInicio </param>

        public TVinculo CreaVinculo(TProgramable renglonOrigen, TProgramable renglonDestino, TipoDeVinculo tipoDeVinculo)
        {
            // cicloEncontrado is shared state for the whole search, so it must be cleared before
            // every new link check.
            cicloEncontrado = false;
            // A link is refused when the origin, its group or their children already depend,
            // through predecessor links, on the destination or its group.
            if (ProvocaCiclo(renglonOrigen, renglonDestino))
                return null;

            // Only one link per ordered origin/destination pair is allowed. A duplicate returns
            // null, as a rejected cycle does.
            if (renglonOrigen.VinculosSucesoras.SingleOrDefault(v => v.RenglonInicio.Equals(renglonOrigen) && v.RenglonFin.Equals(renglonDestino)) == null)
            {
                // VinculoSucesora pertenece al renglon origen
                var vinculoSucesora = new TVinculo
                {
                    RenglonInicio = renglonOrigen,
                    RenglonFin = renglonDestino,
                    Tipo = tipoDeVinculo
                };

                // The same link object is stored on both ends. Removal must take it off both
                // lists.
                renglonOrigen.AddSucesora(vinculoSucesora);
                renglonDestino.AddPredecesora(vinculoSucesora);

                // A new link starts with no lag and is applied immediately, which moves the
                // destination.
                EstableceAplazamiento(vinculoSucesora, 0, string.Empty);

                return vinculoSucesora;
            }

            // Retorna nulo si ya existe algún vínculo entre los renglones indicados
            return null;
        }

        public void EstableceTipoDeVinculo(TVinculo vinculo, TipoDeVinculo tipoDeVinculo)
        {
            vinculo.Tipo = tipoDeVinculo;
            AplicaVinculo(vinculo, TipoMovimiento.PorVinculo);
        }

        public void EstableceAplazamiento(TVinculo vinculo, decimal aplazamiento, string cadenaAplazamiento)
        {
            vinculo.Aplazamiento = aplazamiento;
            if (cadenaAplazamiento != null)
                vinculo.CadenaAplazamiento = cadenaAplazamiento;
            AplicaVinculo(vinculo, TipoMovimiento.PorVinculo);
        }

        public void VinculaRenglonesSeleccionados(IList<TProgramable> renglonesSeleccionados)
        {
            if (renglonesSeleccionados.Count <= 1)
                return;
            // Consecutive selected rows are chained finish-to-start in list order. Pairs that
            // would form a cycle or repeat a link are skipped.
            for (int i = 0; i < renglonesSeleccionados.Count - 1; i++)
            {
                var renglon = renglonesSeleccionados[i];
                var resto = renglonesSeleccionados[i + 1];
                CreaVinculo(renglon, resto, TipoDeVinculo.FinInicio);
            }
        }

        /// <summary>
        /// Elimina el vinculo entre dos renglones
        /// </summary>
        /// <param name="vinculo">Es la propiedad en la que se almacenan los datos del renglon, cuando se selecciona el check</param>

        public void EliminaVinculo(TVinculo vinculo)
        {
            // The destination is cleared from the moved list so that MueveTarea can move it again
            // in this pass.
            QuitaDeRenglonesModificados(vinculo.RenglonFin);

            var renglon = vinculo.RenglonFin;

            vinculo.RenglonInicio.VinculosSucesoras.Remove(vinculo);
            vinculo.RenglonInicio = null;
            vinculo.RenglonFin.VinculosPredecesoras.Remove(vinculo);
            vinculo.RenglonFin = null;

            IList<DateTime> fechas = new List<DateTime>();
            // Without the link, the destination goes back to its original start, unless other
            // predecessors or linked parent groups require a later date.
            fechas.Add(renglon.FechaInicioOriginal);

            if (renglon.VinculosPredecesoras.Count() > 0)
                fechas.Add(AjustaFechaInicioPorVinculosPredecesores(renglon.VinculosPredecesoras.ToList()));
            if (renglon.RenglonPadre != null)
                AgregaFechasDeAgrupadoresPadre(renglon.RenglonPadre, ref fechas);

            MueveTarea(renglon, fechas.Max(), TipoMovimiento.PorVinculo);

            changeTracker.AddedOrUpdatedEntities.Add(renglon);
        }




        /// <summary>
        /// This collects the start of every ancestor group that has predecessors, so an unlinked
        /// row stays within its group's constraints.
        /// </summary>
        private void AgregaFechasDeAgrupadoresPadre(TProgramable renglonPadre, ref IList<DateTime> fechas)
        {
            if (renglonPadre.VinculosPredecesoras.Count() > 0)
                fechas.Add(renglonPadre.FechaInicio);
            if (renglonPadre.RenglonPadre != null)
                AgregaFechasDeAgrupadoresPadre(renglonPadre.RenglonPadre, ref fechas);
        }

        /// <summary>
        /// Elimina el vinculo entre dos renglones
        /// </summary>
        /// <param name="vinculo"></param>
        public void EliminaUnVinculo(TVinculo vinculo)
        {
            if (vinculo == null)
                return;
            ChangeTrackerRenglones.TrackAddOrUpdate(vinculo.RenglonFin);
            EliminaVinculo(vinculo);
        }

        public void EliminaVinculosDeRenglones(IList<TProgramable> renglones)
        {
            foreach (var renglon in renglones)
            {
                // The list is copied each time because EliminaUnVinculo changes it during removal.
                while (renglon.VinculosPredecesoras.Count > 0)
                {
                    var predecesoras = renglon.VinculosPredecesoras.ToList();
                    EliminaUnVinculo(predecesoras[0]);
                }

                while (renglon.VinculosSucesoras.Count > 0)
                {
                    var sucesoras = renglon.VinculosSucesoras.ToList();
                    EliminaUnVinculo(sucesoras[0]);
                }
            }
        }

        /// <summary>
        /// Obtiene la fecha maxima del collection indicado
        /// Si es diferente a laboral el día, mueve la fecha al día laboral siguiente
        /// </summary>
        /// <param name="vinculosPredecesores"></param>
        public DateTime AjustaFechaInicioPorVinculosPredecesores(IList<TVinculo> vinculosPredecesores)
        {
            // This takes the latest start required by any predecessor link. The list must not be
            // empty.
            var maxFechaVinculosPredecesores = vinculosPredecesores.Select(ObtieneFechaInicioPorVinculo).ToList().Max();

            return EstableceFechaEnDiaLaboral(maxFechaVinculosPredecesores, TipoFecha.FechaInicio);
        }

        /// <summary>
        /// Ajusta los vinculos del renglon origen
        /// </summary>
        /// <param name="renglon"></param>
        public void ProcesaVinculosSucesoras(TProgramable renglon, TipoMovimiento tipoMovimiento)
        {
            foreach (var v in renglon.VinculosSucesoras.ToList())
            {
                // Link-driven processing clears successors from the moved list so that they can be
                // moved again. Manual moves keep the guard, so a row moved by the user is not
                // moved twice.
                if(tipoMovimiento == TipoMovimiento.PorVinculo)
                    QuitaDeRenglonesModificados(v.RenglonFin);

                AplicaVinculo(v, tipoMovimiento);
            }
        }

        /// <summary>
        /// Verifica si el vinculo que intenta crear provocaria un ciclo circular en el programa
        /// </summary>
        /// <returns>Retorna true o false segun sea el caso, un ciclo en los vinculos del programa </returns>
        private bool ProvocaCiclo(TProgramable renglonBase, TProgramable renglonDestino)
        {
            // Both the row and its parent group are checked, as seen from both sides. This applies
            // RenglonPadre without a null check, so rows passed here need a parent.
            BuscaCiclo(renglonBase.VinculosPredecesoras, renglonDestino.Oid);
            BuscaCiclo(renglonBase.VinculosPredecesoras, renglonDestino.RenglonPadre.Oid);
            if (cicloEncontrado)
                return true;

            BuscaCiclo(renglonBase.RenglonPadre.VinculosPredecesoras, renglonDestino.Oid);
            BuscaCiclo(renglonBase.RenglonPadre.VinculosPredecesoras, renglonDestino.RenglonPadre.Oid);
            if (cicloEncontrado)
                return true;

            if (renglonBase.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var hijoRenglonBase in renglonBase.RenglonesHijos)
                {
                    if (cicloEncontrado)
                        return true;

                    BuscaCiclo(hijoRenglonBase.VinculosPredecesoras, renglonDestino.Oid);
                    BuscaCiclo(hijoRenglonBase.VinculosPredecesoras, renglonDestino.RenglonPadre.Oid);

                    if (hijoRenglonBase.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                    {
                        foreach (var subHijosRenglonBase in hijoRenglonBase.RenglonesHijos)
                        {
                            if (cicloEncontrado)
                                return true;
                            ProvocaCiclo(subHijosRenglonBase, renglonDestino);
                        }
                    }
                }
            }

            if (renglonDestino.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var hijoRenglonDestino in renglonDestino.RenglonesHijos)
                {
                    if (cicloEncontrado)
                        return cicloEncontrado;

                    BuscaCiclo(renglonBase.VinculosPredecesoras, hijoRenglonDestino.Oid);
                    BuscaCiclo(renglonBase.RenglonPadre.VinculosPredecesoras, hijoRenglonDestino.Oid);
                    BuscaCiclo(renglonBase.VinculosPredecesoras, hijoRenglonDestino.RenglonPadre.Oid);
                    BuscaCiclo(renglonBase.RenglonPadre.VinculosPredecesoras, hijoRenglonDestino.RenglonPadre.Oid);

                    if (hijoRenglonDestino.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                    {
                        foreach (var subHijosRenglonDestino in hijoRenglonDestino.RenglonesHijos)
                        {
                            if (cicloEncontrado)
                                return cicloEncontrado;
                            ProvocaCiclo(renglonBase, subHijosRenglonDestino);
                        }
                    }
                }
            }

            if (renglonBase.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador &&
                renglonDestino.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var hijoRenglonBase in renglonBase.RenglonesHijos)
                {
                    foreach (var hijoRenglonDestino in renglonDestino.RenglonesHijos)
                    {
                        if (cicloEncontrado)
                            return cicloEncontrado;
                        BuscaCiclo(hijoRenglonBase.VinculosPredecesoras, hijoRenglonDestino.Oid);
                    }
                }
            }

            return cicloEncontrado;
        }

        /// <summary>
        /// Busca entre las relaciones de vinculosPredecesorasHijo duplicados cíclicos a través del Oid
        /// </summary>
        /// <param name="VinculosPredecesroresRenglonBase"></param>
        /// <param name="oid"></param>
        private void BuscaCiclo(IList<TVinculo> VinculosPredecesroresRenglonBase, int oid)
        {
            if (VinculosPredecesroresRenglonBase == null || VinculosPredecesroresRenglonBase.Count() == 0)
                return;

            foreach (var v in VinculosPredecesroresRenglonBase)
            {
                if (cicloEncontrado)
                    return;

                // The search walks predecessor links back transitively, through each predecessor
                // and its group. It stops at the first row whose Oid matches.
                if (v.RenglonInicio.Oid == oid)
                {
                    cicloEncontrado = true;
                    return;
                }

                BuscaCiclo(v.RenglonInicio.VinculosPredecesoras, oid);
                BuscaCiclo(v.RenglonInicio.RenglonPadre.VinculosPredecesoras, oid);
            }
        }

        /// <summary>
        /// Envía parámetros para el método Mueve tarea que organizará y resolverá la localización del renglón destino.
        /// </summary>
        /// <param name="vinculo"></param>
        private void AplicaVinculo(TVinculo vinculo, TipoMovimiento tipoMovimiento)
        {
            IList<DateTime> fechas = new List<DateTime>();
            fechas.Add(ObtieneFechaInicioPorVinculo(vinculo));

            // The destination honours all of its predecessors, not just this link, by taking the
            // latest date.
            if (vinculo.RenglonFin.VinculosPredecesoras.Count() > 0)
                fechas.Add(AjustaFechaInicioPorVinculosPredecesores(vinculo.RenglonFin.VinculosPredecesoras));

            // Link moves never place the destination before its original start.
            if(tipoMovimiento != TipoMovimiento.Manual)
                fechas.Add(vinculo.RenglonFin.FechaInicioOriginal);

            MueveTarea(vinculo.RenglonFin, fechas.Max(), tipoMovimiento);
        }
        
        /// <summary>
        /// Elimina la relacion del vinculo y el componente que pertenece, de la lista local.
        /// </summary>
        /// <param name="renglon"></param>
        private void QuitaDeRenglonesModificados(TProgramable renglon)
        {
            // Eliminar el renglon de la lista de renglones movidos por el usuario directamente.
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Actividad && renglonesModificados.Contains(renglon))
                renglonesModificados.Remove(renglon);

            // For groups this descends to their activities, because only activities are kept in
            // this list.
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var hijo in renglon.RenglonesHijos)
                {
                    QuitaDeRenglonesModificados(hijo);
                }
            }
        }

        /// <summary>
        /// Obtiene la fecha de inicio de un vinculo.
        /// </summary>
        /// <param name="vinculo"></param>
        /// <returns>Devuelve la fecha de acuerdo al tipo de vinculo</returns>
        private DateTime ObtieneFechaInicioPorVinculo(TVinculo vinculo)
        {
            DateTime fecha = new DateTime();
            DateTime fechaDependiente = ObtieneFechaBaseDeVinculo(vinculo);
            double esfuerzo = vinculo.RenglonFin.Esfuerzo;

            switch (vinculo.Tipo)
            {
                case TipoDeVinculo.FinInicio:
                case TipoDeVinculo.InicioInicio:
                    // Both finish-to-start and start-to-start use the base date (the finish or the
                    // start of the origin row, plus the lag) as the successor's start, moved off
                    // the end of a day.
                    fecha = ObtieneFechaInicioSiguiente(fechaDependiente, 0);
                    break;
                case TipoDeVinculo.FinFin:
                case TipoDeVinculo.InicioFin:
                    // For finish-based link types the successor must end at the base date, so its
                    // start is found by going back the successor's own effort.
                    fecha = schedule.GetPastDate(fechaDependiente, esfuerzo);
                    break;
            }

            fecha = EstableceFechaEnDiaLaboral(fecha, TipoFecha.FechaInicio);

            return fecha;
        }

        /// <summary>
        /// Obtiene la fecha a partir de la cual se calculará la fecha de inicio por aplazamiento indicada.
        /// </summary>
        /// <param name="vinculo"></param>
        /// <returns>Devuelve la fecha de inicio o fin del renglon origen para efectuar el cálculo del aplazamiento</returns>
        private DateTime ObtieneFechaBaseDeVinculo(TVinculo vinculo)
        {
            DateTime fecha = new DateTime();
            switch (vinculo.Tipo)
            {
                // Finish-based link types measure from the origin's finish, and start-based types
                // from the origin's start.
                case TipoDeVinculo.FinInicio:
                case TipoDeVinculo.FinFin:
                    fecha = vinculo.RenglonInicio.FechaFin;
                    break;
                case TipoDeVinculo.InicioInicio:
                case TipoDeVinculo.InicioFin:
                    fecha = vinculo.RenglonInicio.FechaInicio;
                    break;
            }

            if (String.IsNullOrEmpty(vinculo.CadenaAplazamiento))
                return fecha;

            // The last character selects the lag scale when it is a known suffix, and the rest is
            // parsed as the number. Without a suffix, the whole string is the number in days. A
            // string that is not numeric makes Convert.ToDecimal throw.
            var sufijo = vinculo.CadenaAplazamiento[vinculo.CadenaAplazamiento.Length - 1].ToString();
            decimal numero;
            TipoDeEscalaDistribucion tipo;

            if (SufijoValido(sufijo))
            {
                numero = Convert.ToDecimal(vinculo.CadenaAplazamiento.Substring(0, vinculo.CadenaAplazamiento.Length - 1));
                tipo = ParseLagScale(vinculo.CadenaAplazamiento.Substring(vinculo.CadenaAplazamiento.Length - 1, 1));
            }
            else
            {
                numero = Convert.ToDecimal(vinculo.CadenaAplazamiento);
                tipo = TipoDeEscalaDistribucion.Diaria;
            }

            fecha = AplazaFecha(fecha, numero, tipo);

            return fecha;
        }

        /// <summary>
        /// Indica si un sufijo es válido de acuerdo a los sufijos para aplazamientos
        /// </summary>
        /// <param name="sufijo"></param>
        /// <returns>Devuelve un valor booleano verdadero/falso</returns>
        public bool SufijoValido(string sufijo)
        {
            // These are the only suffixes accepted for a lag. Any other final character means the
            // string is a plain number of days.
            return (
                sufijo == PresentationMessage.SUFIJO_APLAZAMIENTO_INDEFINIDO ||
                sufijo == PresentationMessage.SUFIJO_APLAZAMIENTO_ABSOLUTO ||
                sufijo == PresentationMessage.SUFIJO_APLAZAMIENTO_MENSUAL ||
                sufijo == PresentationMessage.SUFIJO_APLAZAMIENTO_QUINCENAL ||
                sufijo == PresentationMessage.SUFIJO_APLAZAMIENTO_SEMANAL
                );
        }

        /// <summary>
        /// Obtiene la fecha a partir de la cual se calculará el desfase de fecha indicado
        /// </summary>
        /// <param name="fecha"></param>
        /// <param name="numero"></param>
        /// <param name="tipo"></param>
        /// <returns>Devuelve la fecha finalizada del rengon donde se efectuará el desfase indicado</returns>
        private DateTime AplazaFecha(DateTime fecha, decimal numero, TipoDeEscalaDistribucion tipo)
        {
            DateTime nuevaFecha = fecha;
            switch (tipo)
            {
                case TipoDeEscalaDistribucion.Diaria:
                    // A daily lag is converted to working hours at 8 per day, so 2 days becomes 16
                    // hours of work counted from the base date. The result is then snapped to
                    // either midnight or noon. A positive lag that finishes after 12:00 moves to
                    // the start of the next day; otherwise it lands at noon of the finish day. A
                    // negative lag snaps back to midnight when it finishes before noon, or to noon
                    // otherwise.
                    DateTime fechaTermino = schedule.GetFinish(fecha, (double)numero * 8);
                    if (numero >= 0)
                        nuevaFecha = fechaTermino.Hour > 12 ? fechaTermino.Date.AddDays(1) : fechaTermino.Date.AddHours(12);
                    else
                        nuevaFecha = fechaTermino.Hour < 12 ? fechaTermino.Date : fechaTermino.Date.AddHours(12);
                    break;
                case TipoDeEscalaDistribucion.Semanal:
                    double semana = (double)(numero * 7);
                    nuevaFecha = fecha.AddDays(semana);
                    break;
                case TipoDeEscalaDistribucion.Quincenal:
                    // A fortnight lag is split into whole months plus one leftover fortnight. For
                    // example, 3 gives veces = 1 and resto = 1, so the date moves one month and
                    // then to the start of the next half-month (the 16th, or the 1st of the next
                    // month). An even number such as 2 is exactly one month.
                    int veces = Convert.ToInt32(Math.Truncate(numero / 2));
                    int resto = Convert.ToInt32(numero % 2);

                    nuevaFecha = fecha.AddMonths(veces);

                    if (resto != 0 && numero > 0)
                    {
                        // Inicia la siguiente quincena
                        if (nuevaFecha.Day <= 15)
                        {
                            nuevaFecha = new DateTime(nuevaFecha.Year, nuevaFecha.Month, 16);
                        }
                        else
                        {
                            DateTime mesSiguiente = nuevaFecha.AddMonths(1);
                            nuevaFecha = new DateTime(mesSiguiente.Year, mesSiguiente.Month, 1);
                        }
                    }
                    else if (resto != 0 && numero < 0)
                    {
                        // Inicio de la quincena en curso
                        nuevaFecha = nuevaFecha.Day <= 15
                            ? new DateTime(nuevaFecha.Year, nuevaFecha.Month, 1)
                            : new DateTime(nuevaFecha.Year, nuevaFecha.Month, 16);
                    }


                    break;
                case TipoDeEscalaDistribucion.Mensual:
                    nuevaFecha = fecha.AddMonths((int)numero);
                    break;
                case TipoDeEscalaDistribucion.DiasCalendario:
                    nuevaFecha = fecha.AddDays((double)numero);
                    break;
                default:
                    nuevaFecha = fecha;
                    break;
            }
            return nuevaFecha;
        }

        /// <summary>
        /// Devuelve el tipo de escala de acuerdo al sufijo que identifica su valor
        /// </summary>
        /// <param name="sufijo"></param>
        /// <returns></returns>
        internal TipoDeEscalaDistribucion ParseLagScale(string sufijo)
        {
            switch (sufijo)
            {
                case PresentationMessage.SUFIJO_APLAZAMIENTO_MENSUAL:
                    return TipoDeEscalaDistribucion.Mensual;
                case PresentationMessage.SUFIJO_APLAZAMIENTO_QUINCENAL:
                    return TipoDeEscalaDistribucion.Quincenal;
                case PresentationMessage.SUFIJO_APLAZAMIENTO_SEMANAL:
                    return TipoDeEscalaDistribucion.Semanal;
                case PresentationMessage.SUFIJO_APLAZAMIENTO_ABSOLUTO:
                    return TipoDeEscalaDistribucion.Diaria;
                case PresentationMessage.SUFIJO_APLAZAMIENTO_INDEFINIDO:
                    return TipoDeEscalaDistribucion.DiasCalendario;
                default:
                    return TipoDeEscalaDistribucion.Diaria;
            }
        }

        /// <summary>
        /// Establece la fecha de fin del trabajo a realizar por el esfuerzo, de acuerdo a la fecha de inicio
        /// </summary>
        /// <param name="renglon"></param>
        /// <param name="esfuerzo"></param>
        /// <returns>Devuelve la fecha de término</returns>
        public DateTime CalculaFechaFinPorEsfuerzo(TProgramable renglon, double esfuerzo, bool programaSegunRendimiento)
        {
            if (renglon.Interrupciones == null)
                renglon.Interrupciones = new Dictionary<double, double>();
            DateTime nuevaFechaTermino = schedule.GetFinish(renglon.FechaInicio, esfuerzo, renglon.Interrupciones);

            // As in the output-rate calculation, a finish exactly at midnight is pulled back one
            // second so that the end date stays on the last worked day.
            if (nuevaFechaTermino == nuevaFechaTermino.Date)
                nuevaFechaTermino = nuevaFechaTermino.AddSeconds(-1);

            return nuevaFechaTermino;
        }

        public double ObtieneTrabajo(TProgramable renglon)
        {
            return schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones);
        }

        public double ObtieneDiasTrabajables(DateTime fechaInicio, DateTime fechaFin)
        {
            // This assumes 8 working hours per day.
            return schedule.GetWork(fechaInicio, fechaFin) / 8;
        }

        /// <summary>
        /// Calcula la fecha de término a partir de los días trabajables del renglón
        /// </summary>
        /// <param name="renglon"></param>
        /// <returns></returns>
        internal DateTime ComputeEndDateFromWorkingDays(TProgramable renglon)
        {
            int horasPorDia = fechasProgramaService.GetWorkdayHours();
            decimal horasRequeridas = renglon.DiasTrabajables * horasPorDia;
            DateTime actual = renglon.FechaInicio.AddDays(-1);
            decimal horasLaborables = 0.0M;
            bool esDecimal = false;

            //Comprobar que los días trabajables sean decimales
            if (renglon.DiasTrabajables - Math.Floor(renglon.DiasTrabajables) > 0)
                esDecimal = true;

            //Comprobar las horas laborables del día
            while (horasLaborables < horasRequeridas)
            {
                actual = actual.AddDays(1);
                TimeSpan horasLaborablesDia = calendario.ObtenerHorasLaborablesPorDia(actual);
                horasLaborables = horasLaborables + (decimal)horasLaborablesDia.TotalHours;
            }

            // A fractional day count ends at noon, and a whole count ends at 23:00 on the last
            // day.
            actual = esDecimal == true ? actual.Date.AddHours(12) : actual.Date.AddHours(23);

            return actual;
        }

        internal void RebuildInterruptionDates(TProgramable renglon)
        {
            // The method uses InterrupcionesFechas and Interrupciones without null checks. After
            // ReiniciaRenglon both are empty, not null.
            renglon.InterrupcionesFechas.Clear();
            foreach (var i in renglon.Interrupciones)
            {
                // This is the inverse of ActualizarInterrupcionesDesdeFechas: it turns each stored
                // work offset and length back into start and end dates from the current start. It
                // must run after the start date changes so that the interruptions move with the
                // task.
                DateTime d1 = schedule.GetFinish(renglon.FechaInicio, i.Key, renglon.Interrupciones);
                DateTime d2 = schedule.GetFinish(d1, i.Value);
                renglon.InterrupcionesFechas.Add(d1, d2);
            }
        }

        /// <summary>
        /// Busca el día laborable más cercano a la fecha
        /// </summary>
        /// <param name="fecha"></param>
        /// <returns>Retorna la fecha modificada de acuerdo al tipo de fecha solicitada</returns>
        public DateTime EstableceFechaEnDiaLaboral(DateTime fecha, TipoFecha tipoFecha)
        {
            // When the shift type is the enum's default value, dates are returned unchanged and no
            // adjustment to working days is made.
            if (tipoCorrimientoFechas == default(TipoCorrimientoFechas))
                return fecha;

            TimeSpan trabajo = calendario.ObtenerHorasLaborablesPorDia(fecha);

            // The date moves in half-day steps, forward for a start and backward for an end, until
            // it falls on a day with working hours. This loops forever if the calendar has no
            // working day in that direction.
            while (trabajo.TotalHours <= 0)
            {
                fecha = tipoFecha == TipoFecha.FechaInicio ? fecha.AddDays(0.5) : fecha.AddDays(-0.5);
                trabajo = calendario.ObtenerHorasLaborablesPorDia(fecha);
            }

            return fecha;
        }

        private DateTime ObtieneFechaNueva(TProgramable renglon, double dias)
        {
            DateTime start = renglon.FechaInicio;
            DateTime newEndDate = start.AddDays(dias);

            double work = schedule.GetWork(renglon.FechaInicio, newEndDate.Date.AddDays(1));
            newEndDate = schedule.GetFinish(renglon.FechaInicio, work);

            decimal diasTrabajablesLabiles = fechasProgramaService.ObtieneDiasTrabajables(renglon.FechaInicio, newEndDate);
            // This extends the end one calendar day at a time until the working days counted from
            // the start reach the requested number. This covers the case where rounding in the
            // work replay fell short.
            while (diasTrabajablesLabiles < (decimal)dias)
            {
                newEndDate = newEndDate.AddDays(1);
                diasTrabajablesLabiles = fechasProgramaService.ObtieneDiasTrabajables(renglon.FechaInicio, newEndDate);
            }

            return newEndDate;
        }
    }
}
