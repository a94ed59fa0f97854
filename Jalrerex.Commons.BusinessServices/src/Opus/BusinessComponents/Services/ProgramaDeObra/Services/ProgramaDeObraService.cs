/*
 * Keeps a hierarchical programme of rows up to date: each row is an activity or a group of child
 * rows. It sets their start and end dates, durations, programmed quantities, interruptions and
 * links, and keeps the rows that depend on them consistent. Public setters compute dates through
 * the Schedule and Calendario, pass the quantity spread to servicioCalculoDistribucion, and then
 * push the change in two directions. Changes go forward along successor links
 * (ProcesaVinculosSucesoras, then ProcesaVinculo, then MueveTarea) and upward through parent
 * groups (ActualizaProgramacionDeAgrupador). Every touched row is recorded in
 * changeTrackerRenglones. The shared list ActividadesDesplazadas stops a cascade from moving the
 * same activity twice, and the referenciaCircular flag carries the result of the recursive cycle
 * check out of its helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrerex.Commons.BusinessServices;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using JalreRex.Commons;
using Opus.Gantt;
using Opus.Gantt.JalreRex;

namespace Opus.BusinessComponents.Services.ProgramaDeObra.Services
{
    /// <summary>
    /// Each scheduling instance works over one row type, one link type and one component type. New
    /// links are created through the parameterless constructor that the TVinculo constraint
    /// requires.
    /// </summary>
    public class ProgramaDeObraService<TProgramable, TVinculo, TComponenteDeProgramable>
        where TProgramable : class, IProgramable<TProgramable, TVinculo, TComponenteDeProgramable>
        where TVinculo : class, IVinculo<TProgramable, TVinculo, TComponenteDeProgramable>,new() 
        where TComponenteDeProgramable : IComponenteDeProgramable 
    {
        private readonly Calendario calendario;
        private readonly Schedule schedule;
        /// <summary>
        /// Every row this class changes is added here, so the caller can read the full set of
        /// affected rows from ChangeTrackerRenglones after an edit.
        /// </summary>
        private readonly ChangeTracker<TProgramable> changeTrackerRenglones;
        /// <summary>
        /// When this is SinCorrimiento, EstableceFechaEnDiaLaboral returns dates unchanged, so no
        /// date is pushed off non-working days.
        /// </summary>
        private readonly TipoCorrimientoFechas tipoCorrimientoFechas;
        private readonly IList<TProgramable> renglonesProcesados;
        private readonly ServicioCalculoDistribucionPorCantidades<TProgramable, TVinculo, TComponenteDeProgramable> servicioCalculoDistribucion;
        private readonly FechasProgramaService fechasProgramaService;
        /// <summary>
        /// Quantities converted or accumulated in AsignaCantidadProgramada and AjustaDistribucion
        /// are rounded to this many decimals.
        /// </summary>
        private readonly short decimalesCantidades;
        private readonly int jornadaDeTrabajo;
        /// <summary>
        /// Holds activities already moved during link cascades. MueveActividad returns early for
        /// any row in it, which stops a chain of links from moving one activity repeatedly. Only
        /// PreparaActividadSucesora removes entries, so a row can move again only after it has been
        /// prepared that way. MueveTarea also reads this list to find which parent groups need
        /// refreshing.
        /// </summary>
        private readonly IList<TProgramable> ActividadesDesplazadas = new List<TProgramable>();
        /// <summary>
        /// Set by the recursive checks in VerificaReferenciaCircularEnRenglon and read back by
        /// VerificaReferenciaCircularEnVinculos. CreaVinculo resets it before each check, so a
        /// result from an earlier check never leaks into a new one.
        /// </summary>
        private bool referenciaCircular;
        
        /// <summary>
        /// The distribution service and the date service are built over the same schedule and
        /// working day as this class, so all three measure work the same way. decimalesCostos is
        /// used only by the distribution service.
        /// </summary>
        public ProgramaDeObraService(Schedule schedule, Calendario calendario, int jornadaDeTrabajo, short decimalesCostos, short decimalesCantidades, TipoCorrimientoFechas tipoCorrimientoFechas)
        {
            this.schedule = schedule;
            this.changeTrackerRenglones = new ChangeTracker<TProgramable>();
            this.calendario = calendario;
            this.tipoCorrimientoFechas = tipoCorrimientoFechas;
            this.decimalesCantidades = decimalesCantidades;
            this.renglonesProcesados = new List<TProgramable>();
            this.servicioCalculoDistribucion = new ServicioCalculoDistribucionPorCantidades<TProgramable, TVinculo, TComponenteDeProgramable>(this.schedule, this.calendario, decimalesCostos, decimalesCantidades, jornadaDeTrabajo);
            this.fechasProgramaService = new FechasProgramaService(jornadaDeTrabajo, schedule);
        }

        public ChangeTracker<TProgramable> ChangeTrackerRenglones
        {
            get
            {
                return this.changeTrackerRenglones;
            }
        }

        /// <summary>
        /// Builds a schedule for a row from its output rate. It starts the row today. When exactly
        /// one time-based labour or equipment component defines the rate and the row has nonzero
        /// executing units, it derives the end date from that rate. In every other case it writes a
        /// message to msj and gives the row one day. Only the first failing check writes the
        /// message. Example: a rate of 20 per day with 2 executing units gives a daily amount of 40
        /// for the end-date calculation.
        /// </summary>
        public void CreaProgramaEnBaseARendimientos(TProgramable renglon, string clave, ref string msj)
        {
            var fechaInicio = DateTime.Today.Date;
            var fechaFin = DateTime.Today.Date;
            var componentesQueDefinenRendimiento = renglon.ObtieneComponentesQueDefinenRendimiento();
            if (componentesQueDefinenRendimiento.Count == 0)
            {
                msj = string.Format("La actividad {0} no tiene un insumo que defina su rendimiento. Se le asignó una duración de 1 día.", clave);
            }
            else if (componentesQueDefinenRendimiento.Count > 1)
            {
                msj = string.Format("La actividad {0} contiene más de un insumo que define el rendimiento. Se le asignó una duración de 1 día.", clave);
            }
            else if (componentesQueDefinenRendimiento[0].Unidad == null || componentesQueDefinenRendimiento[0].TipoDeUnidad != TipoDeUnidad.Tiempo)
            {
                msj = string.Format("En la actividad {0}, el componente {1} que define el rendimiento no contiene una unidad de tiempo. Se le asignó una duración de 1 día.", clave, componentesQueDefinenRendimiento[0].Clave);
            }
            else if (!(componentesQueDefinenRendimiento[0].TipoDeComponente == TipoDeComponenteDeProgramable.ManoObra || componentesQueDefinenRendimiento[0].TipoDeComponente == TipoDeComponenteDeProgramable.Equipo))
            {
                msj = string.Format("En la actividad {0}, el componente {1} que define el rendimiento no es del tipo correcto. Se le asignó una duración de 1 día.", clave, componentesQueDefinenRendimiento[0].Clave);
            }
            else if (renglon.UEjecutoras == 0.0M)
            {
                msj = string.Format("La actividad {0} tiene 0 unidades ejecutoras. Se le asignó una duración de 1 día.", clave);
            }
            // The start is set before the end date is computed, because both the rate-based end
            // and the one-day fallback are measured from the row's start.
            EstableceFechaInicio(renglon, fechaInicio, TipoMovimiento.Manual);
            // A msj that already holds text on entry also skips the rate path, so the row gets the
            // one-day length even when every check passed.
            if (string.IsNullOrEmpty(msj))
            {
                var uEjecutoras = renglon.UEjecutoras;
                var cantidadDia = componentesQueDefinenRendimiento[0].Rendimiento*uEjecutoras;
                fechaFin = this.servicioCalculoDistribucion.CalculaFechaFinSegunRendimiento(renglon, cantidadDia, componentesQueDefinenRendimiento[0].TipoDeComponente);
            }
            else
                fechaFin = fechaFin.AddHours(23);
            EstableceFechaFin(renglon, fechaFin, renglon.Cantidad);
            servicioCalculoDistribucion.CompletaDistribuciones(renglon);
        }

        /// <summary>
        /// A row that is not yet scheduled is only initialised at the given date. A scheduled row
        /// moves to the latest of the requested date and every start date demanded by predecessor
        /// links on its enclosing groups. Example: if the request is day 5 and a link on the parent
        /// group demands day 8, the row moves to day 8.
        /// </summary>
        public TProgramable EstableceFechaInicio(TProgramable renglon, DateTime fecha, TipoMovimiento tipoMovimiento)
        {
            if (!renglon.EstaProgramada)
            {
                InicializaPropiedadesDeLaTarea(renglon, fecha);
                return renglon;
            }
            IList<DateTime> fechasDeInicio = new List<DateTime>();
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                fechasDeInicio = FechaDeInicioPorRestriccionDeVinculosEnAgrupadores(renglon);
            else if (renglon.RenglonPadre != null)
                fechasDeInicio = FechaDeInicioPorRestriccionDeVinculosEnAgrupadores(renglon.RenglonPadre);
            // The requested date is added last, so Max works even when no group constraint was
            // found.
            fechasDeInicio.Add(fecha);
            MueveTarea(renglon, fechasDeInicio.Max(), tipoMovimiento);

            return renglon;
        }

        /// <summary>
        /// Returns one entry per distinct parent of the given rows. A row with no parent yields a
        /// null entry, and ActualizaProgramacionDeAgrupadores skips null entries.
        /// </summary>
        public IList<TProgramable> ObtenerAgrupadoresPorActualizar(IList<TProgramable> renglonesModificados)
        {
            return renglonesModificados.GroupBy(a => a.RenglonPadre).Select(rp => rp.First().RenglonPadre).ToList();
        }

        /// <summary>
        /// Stores only the date part as the original start. An unscheduled row is routed to
        /// EstableceFechaInicio. For a scheduled group, the date is copied down to every child
        /// whose origin is Ordinario, recursively, and other children keep their own value.
        /// </summary>
        public TProgramable EstableceFechaInicioOriginal(TProgramable renglon, DateTime fecha)
        {
            renglon.FechaInicioOriginal = fecha.Date;
            if (!renglon.EstaProgramada)
            {
                EstableceFechaInicio(renglon, fecha, TipoMovimiento.Manual);
                return renglon;
            }
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var renglonHijo in renglon.RenglonesHijos.Where(r => r.OrigenEnPrograma == TipoOrigenEnPrograma.Ordinario))
                {
                    EstableceFechaInicioOriginal(renglonHijo, fecha);
                }
            }
            changeTrackerRenglones.TrackAddOrUpdate(renglon);
            return renglon;
        }

        /// <summary>
        /// For an unscheduled row, a null quantity means the row's full Cantidad, and a task is
        /// created. For a scheduled row, a null quantity becomes 0. Because
        /// AsignaCantidadProgramada adds the value to an activity's programmed quantity, passing 0
        /// changes only the duration and leaves the programmed quantity as it was.
        /// </summary>
        public TProgramable EstableceFechaFin(TProgramable renglon, DateTime fecha, decimal? cantidadProgramada)
        {
            if (!renglon.EstaProgramada)
            {
                cantidadProgramada = cantidadProgramada ?? renglon.Cantidad;
                CreaTarea(renglon, fecha, (decimal) cantidadProgramada);
                return renglon;
            }
            cantidadProgramada = cantidadProgramada ?? 0;
            CambiaDuracionDeTarea(renglon, fecha, (decimal) cantidadProgramada, renglon.FechaInicio, fecha);
            return renglon;
        }

        /// <summary>
        /// Changes only the duration and keeps the programmed quantity. Edited distributions are
        /// shifted onto the new span, and unedited ones are recalculated over it.
        /// </summary>
        public TProgramable EstableceFechaFin(TProgramable renglon, DateTime fechaInicio, DateTime fechaFin)
        {
            CambiaDuracionDeTarea(renglon, fechaFin, renglon.FechaInicio, fechaFin);
            return renglon;
        }

        /// <summary>
        /// Rounds the day count half down before building the end date. A fraction of .5 or less is
        /// dropped and anything above rounds up, so 2.5 gives 2 and 2.6 gives 3. Three days from
        /// day 10 ends on day 12 at 23:00. A scheduled row passes its Remanente as the quantity,
        /// and an unscheduled row passes its full Cantidad.
        /// </summary>
        public TProgramable EstableceDiasCalendario(TProgramable renglon, decimal value)
        {
            decimal diasEnteros = Math.Truncate(value);
            diasEnteros = (value - diasEnteros) <= .5m ? diasEnteros : diasEnteros + 1m;
            var fechaFin = renglon.FechaInicio.Date.AddDays((double)diasEnteros-1).AddHours(23);
            var cantidad = renglon.EstaProgramada ? renglon.Remanente : renglon.Cantidad;
             EstableceFechaFin(renglon, fechaFin, cantidad);
            return renglon;
        }

        /// <summary>
        /// The end comes from EstableceFechaFinSegunDiasTrabajables, which grows the span until it
        /// holds the requested number of working days. The quantity rule is the same as in
        /// EstableceDiasCalendario.
        /// </summary>
        public TProgramable EstableceDiasTrabajables(TProgramable renglon, decimal value)
        {
            var fechaFin = EstableceFechaFinSegunDiasTrabajables(renglon, (double)value);
            var cantidad = renglon.EstaProgramada ? renglon.Remanente : renglon.Cantidad;
            EstableceFechaFin(renglon, fechaFin, cantidad);
            return renglon;
        }

        /// <summary>
        /// Turns an effort value into an end date with CalculaFechaFinPorEsfuerzo, measured from
        /// the current start and around the row's interruptions. It then changes the duration
        /// without touching the programmed quantity.
        /// </summary>
        public TProgramable EstableceEsfuerzo(TProgramable renglon, double esfuerzo)
        {
            var nuevaFechaFin = CalculaFechaFinPorEsfuerzo(renglon, esfuerzo);
            var fechaInicio = renglon.FechaInicio;
            EstableceFechaFin(renglon, fechaInicio, nuevaFechaFin);
            return renglon;
        }

        /// <summary>
        /// An unscheduled row with zero calendar days becomes a one-day task on its start date
        /// carrying the given quantity. Passing the current value does nothing. Otherwise the
        /// previous value is kept in CantidadProgramadaAnterior, the new value is spread over the
        /// existing start and end dates, and the change is rolled up through the parent groups.
        /// </summary>
        public TProgramable EstableceCantidadProgramada(TProgramable renglon, decimal value)
        {
            if (!renglon.EstaProgramada && renglon.DiasCalendario == 0)
            {
                DateTime fechaInicio = renglon.FechaInicio.Date;
                EstableceFechaInicio(renglon, fechaInicio, TipoMovimiento.Manual);
                EstableceFechaFin(renglon, fechaInicio.AddHours(23), value);
                return renglon;
            }
            if (renglon.CantidadProgramada == value) return renglon;
            renglon.CantidadProgramadaAnterior = renglon.CantidadProgramada;
            renglon.CantidadProgramada = (value);
            renglon.CantidadesDistribuidas = false;
            CalculaDistribucionesConcepto(renglon, renglon.FechaInicio, renglon.FechaFin, renglon.CantidadProgramada);
            ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);
            
            return renglon;
        }

        /// <summary>
        /// Recomputes every derived field after a start change while keeping the row's effort. The
        /// start is pushed onto a working day. A requested time after 12:00 drops to midnight of
        /// the resulting day, so 15:00 on a working day becomes 00:00 of that day. A scheduled row
        /// then gets a new end found from its old effort. An unscheduled row gets end equal to
        /// start and keeps its day counts.
        /// </summary>
        public TProgramable  EstablecePropiedadesPorCambioEnFechaDeinicio(TProgramable renglon, object value, TipoMovimiento tipoMovimiento) 
        {
            var fechaInicio = Convert.ToDateTime(value);
            renglon.FechaInicio = (fechaInicio.Hour <= 12 ? 
                EstableceFechaEnDiaLaboral(Convert.ToDateTime(value), TipoFecha.FechaInicio): 
                EstableceFechaEnDiaLaboral(Convert.ToDateTime(value), TipoFecha.FechaInicio).Date);

            // The effort-based end is computed for every row but only used when the row is already
            // scheduled.
            var nuevaFechaFin = CalculaFechaFinPorEsfuerzo(renglon, renglon.Esfuerzo);
            renglon.FechaFin = !renglon.EstaProgramada ? renglon.FechaInicio : nuevaFechaFin;
            renglon.Esfuerzo = schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones);
            renglon.DiasCalendario = !renglon.EstaProgramada ? renglon.DiasCalendario : fechasProgramaService.ObtieneDiasCalendario(renglon.FechaInicio, renglon.FechaFin);
            // Dividing the schedule's work total by 8 gives the working-day count, so 24 units of
            // work read as 3 working days.
            renglon.DiasTrabajables = !renglon.EstaProgramada ? renglon.DiasTrabajables : (decimal)renglon.Esfuerzo / 8;
            if (tipoMovimiento == TipoMovimiento.Manual)
            {
                // Only a manual move resets the original start. Moves caused by links leave it in
                // place, so ProcesaVinculo and MueveActividad can still use it as a floor for the
                // start.
                renglon.FechaInicioOriginal = renglon.FechaInicio;
            }  
            changeTrackerRenglones.TrackAddOrUpdate(renglon);
            return renglon;
        }

        /// <summary>
        /// Fixes the end on a working day, searching backward, and recalculates effort, calendar
        /// days and working days from the existing start. It neither records the row in the tracker
        /// nor recalculates distributions; its callers do that.
        /// </summary>
        public TProgramable EstablecePropiedadesPorCambioEnFechaDeFin(TProgramable renglon, object value)
        {
            var fechaFin = Convert.ToDateTime(value);
            renglon.FechaFin = EstableceFechaEnDiaLaboral(fechaFin, TipoFecha.FechaFin);
            renglon.Esfuerzo = schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones);
            renglon.DiasCalendario = fechasProgramaService.ObtieneDiasCalendario(renglon.FechaInicio, renglon.FechaFin);
            renglon.DiasTrabajables = (decimal)renglon.Esfuerzo / 8;
            return renglon;
        }

        /// <summary>
        /// Same recalculation as for an end-date change, with the end first derived from the
        /// requested working-day count.
        /// </summary>
        public TProgramable EstablecePropiedadesPorCambioEnDiasTrabajables(TProgramable renglon, double diasTrabajables)
        {
            var fechaFin = EstableceFechaFinSegunDiasTrabajables(renglon, diasTrabajables);
            renglon.FechaFin = EstableceFechaEnDiaLaboral(fechaFin, TipoFecha.FechaFin);
            renglon.Esfuerzo = schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones);
            renglon.DiasCalendario = fechasProgramaService.ObtieneDiasCalendario(renglon.FechaInicio, renglon.FechaFin);
            renglon.DiasTrabajables = (decimal)renglon.Esfuerzo / 8;
            return renglon;
        }

        public TProgramable EstablecePropiedadesPorCambioEnDiasCalendario(TProgramable renglon, double dias)
        {
            // Uses the same half-down rounding as EstableceDiasCalendario. For example, 4.5 days
            // from day 1 ends on day 4 at 23:00, and that end is then pulled back onto a working
            // day.
            var diasCalendario = (decimal)dias;
            decimal diasEnteros = Math.Truncate(diasCalendario);
            diasEnteros = (diasCalendario - diasEnteros) <= .5m ? diasEnteros : diasEnteros + 1m;
            var diasCalendarioLocal = renglon.FechaInicio.Date.AddDays((double)diasEnteros - 1).AddHours(23);
            renglon.FechaFin = EstableceFechaEnDiaLaboral(diasCalendarioLocal, TipoFecha.FechaFin);
            renglon.Esfuerzo = schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones);
            renglon.DiasCalendario = fechasProgramaService.ObtieneDiasCalendario(renglon.FechaInicio, renglon.FechaFin);
            renglon.DiasTrabajables = (decimal)renglon.Esfuerzo / 8;
            return renglon;
        }

        /// <summary>
        /// Marks the row as scheduled and gives it its programmed quantity. A group passes the
        /// quantity down. A child that is itself a group receives the same value. An activity child
        /// receives Cantidad × value / 100, so a child with Cantidad 40 under a value of 50
        /// receives 20. An activity sets its end, clears the flags for edited and rate-based
        /// distributions, spreads its quantity from the start day's midnight, and refreshes its
        /// parent groups.
        /// </summary>
        public void CreaTarea(TProgramable renglon, DateTime fecha, decimal cantidadProgramada)
        {
            AsignaCantidadProgramada(renglon, cantidadProgramada);
            renglon.EstaProgramada = true;
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var renglonHijo in renglon.RenglonesHijos)
                {
                    // The same cantidadProgramada value is used for every child, so the percentage
                    // applies to each child's own Cantidad and not to a share of the parent.
                    var cantidadProgramadaHijo = renglonHijo.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador ? cantidadProgramada : (renglonHijo.Cantidad * cantidadProgramada) / 100;
                    CreaTarea(renglonHijo, fecha, cantidadProgramadaHijo);
                }
            }
            else
            {
                EstablecePropiedadesPorCambioEnFechaDeFin(renglon, fecha);
                renglon.DistribucionesEditadas = false;
                renglon.CantidadesDistribuidas = true;
                renglon.FechasSegunRendimiento = false;
                CalculaDistribucionesConcepto(renglon, renglon.FechaInicio.Date, renglon.FechaFin, renglon.CantidadProgramada);
                ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);
            }
            changeTrackerRenglones.TrackAddOrUpdate(renglon);
        }

        /// <summary>
        /// Chooses the initialiser by row type. The two initialisers call each other recursively,
        /// so a whole subtree is initialised at the same date.
        /// </summary>
        private void InicializaPropiedadesDeLaTarea(TProgramable renglon, DateTime fecha)
        {
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador) 
                InicializaPropiedadesEnAgrupador(renglon, fecha);
            else
                InicializaPropiedadesEnActividad(renglon, fecha);
        }

        /// <summary>
        /// Sets the start and the fields derived from it without marking the row as scheduled, then
        /// refreshes every group above it so their spans include this row.
        /// </summary>
        private void InicializaPropiedadesEnActividad(TProgramable renglon, DateTime fecha)
        {
            EstablecePropiedadesPorCambioEnFechaDeinicio(renglon, fecha, TipoMovimiento.Manual);
            ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);
            changeTrackerRenglones.TrackAddOrUpdate(renglon);
        }

        /// <summary>
        /// The group's own dates are not set here. They are set later when the children refresh
        /// their parents through ActualizaProgramacionDeAgrupadorPadre.
        /// </summary>
        private void InicializaPropiedadesEnAgrupador(TProgramable renglonAgrupador, DateTime fecha)
        {
            foreach (var renglonHijo in renglonAgrupador.RenglonesHijos)
            {
                InicializaPropiedadesDeLaTarea(renglonHijo, fecha);
            }
            changeTrackerRenglones.TrackAddOrUpdate(renglonAgrupador);   
        }

        /// <summary>
        /// After the move, every parent of an activity in ActividadesDesplazadas is refreshed,
        /// level by level up to the top. The list is not cleared here, so activities displaced in
        /// earlier calls also cause their groups to be refreshed again.
        /// </summary>
        public void MueveTarea(TProgramable renglon, DateTime fechaInicioPropuesta, TipoMovimiento tipoMovimiento)
        {
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                MueveAgrupador(renglon, fechaInicioPropuesta, tipoMovimiento);
            else
                MueveActividad(renglon, fechaInicioPropuesta, tipoMovimiento);
            var renglonesPorActualizar = this.ObtenerAgrupadoresPorActualizar(ActividadesDesplazadas);
            ActualizaProgramacionDeAgrupadores(renglonesPorActualizar, tipoMovimiento);
        }

        /// <summary>
        /// Moves one activity and carries its effort with it. The new start is the latest of three
        /// dates: the requested date, the date its predecessor links demand, and, for non-manual
        /// moves, its original start. Unedited distributions are recalculated. Edited per-day
        /// quantities are first shifted onto the new working days, and the end may then be
        /// shortened to where those quantities run out. The row is then added to
        /// ActividadesDesplazadas, and successors are processed only when the end date actually
        /// changed.
        /// </summary>
        public void MueveActividad(TProgramable renglon, DateTime fechaInicioSolicitada, TipoMovimiento tipoMovimiento)
        {
            // An activity already moved in this cascade is left alone. This stops repeated moves
            // when several links lead to the same row.
            if (ActividadesDesplazadas.Contains(renglon)) return;
            var fechaFinAnterior = renglon.FechaFin;
            var ls = new List<DateTime>();
            ls.Add(fechaInicioSolicitada);
            if (renglon.VinculosPredecesoras.Count > 0)
                ls.Add(AjustaFechaInicioPorVinculosPredecesores(renglon.VinculosPredecesoras.ToList()));
            if (tipoMovimiento != TipoMovimiento.Manual)
                ls.Add(renglon.FechaInicioOriginal);
            EstablecePropiedadesPorCambioEnFechaDeinicio(renglon, ls.Max(), tipoMovimiento);
            ActualizaFechasInterrupcion(renglon);
            if (!renglon.DistribucionesEditadas)
                CalculaDistribucionesConcepto(renglon, renglon.FechaInicio, renglon.FechaFin, renglon.CantidadProgramada);
            else
            if (renglon.CantidadesPorDia.Count > 0)
            {
                // Re-lays the edited per-day values onto consecutive working days from the new
                // start, keeping their order.
                AjustaDistribuciones(renglon);
                var fechaMaxAnterior = renglon.DistribucionDiaria.Keys.Max();
                // The work between the day after the last distributed day and the current end is
                // the part of the span that carries no quantity. That amount is subtracted from
                // the effort, so the end falls where the distributed quantities stop.
                var trabajoRestante = schedule.GetWork(fechaMaxAnterior.Date.AddDays(1), renglon.FechaFin);
                var fechaFin = renglon.FechaFin;
                if (trabajoRestante > 0)
                {
                    var nuevoEsfuerzo = renglon.Esfuerzo - trabajoRestante;
                    fechaFin = CalculaFechaFinPorEsfuerzo(renglon, nuevoEsfuerzo);
                }
                var fechaInicio = renglon.FechaInicio;
                EstableceFechaFin(renglon, fechaInicio, fechaFin);
                if (renglon.CantidadesPorDia.Keys.Max().Date > fechaFin.Date)
                {
                    var diccionarioCantidades = renglon.CantidadesPorDia;
                    // Per-day entries that fall after the final end date are removed, so no
                    // quantity remains outside the row's span.
                    var cantidadesPorQuitar = renglon.CantidadesPorDia.Where(d => d.Key.Date > fechaFin.Date).ToList();
                    foreach (var cantidadPorQuitar in cantidadesPorQuitar)
                    {
                        diccionarioCantidades.Remove(cantidadPorQuitar);
                    }
                    renglon.CantidadesPorDia = diccionarioCantidades;    
                }
            }
            servicioCalculoDistribucion.CompletaDistribuciones(renglon);
            renglon.CantidadesDistribuidas = true;
            ActividadesDesplazadas.Add(renglon);
            this.changeTrackerRenglones.TrackAddOrUpdate(renglon);
            // An unchanged end date cannot move a successor, so the link walk is skipped in that
            // case.
            if (renglon.FechaFin != fechaFinAnterior && renglon.VinculosSucesoras.Count() > 0)
                ProcesaVinculosSucesoras(renglon, tipoMovimiento);
        }

        /// <summary>
        /// Moves a group by moving its children. The proposed start is first put on a working day.
        /// Each scheduled child not yet displaced is shifted by the day difference between the
        /// proposed start and the group's current start, which may be fractional. The child's start
        /// is then corrected by the loop below and the child is moved recursively. The group's own
        /// span is not recalculated here; MueveTarea does that afterwards.
        /// </summary>
        public void MueveAgrupador(TProgramable renglonAgrupador, DateTime fechaInicioPropuesta, TipoMovimiento tipoMovimiento)
        {
            var fechaInicioOriginal = renglonAgrupador.FechaInicio;
            var fechaInicioPropuestaEnDiaLaborable = EstableceFechaEnDiaLaboral(fechaInicioPropuesta, TipoFecha.FechaInicio);
            var diferencia = (fechaInicioPropuestaEnDiaLaborable - fechaInicioOriginal).TotalDays;
            foreach (var renglon in renglonAgrupador.RenglonesHijos)
            {
                if (renglon.EstaProgramada && !ActividadesDesplazadas.Contains(renglon))
                {
                    // Work between the group's old start and the child's start. This is the
                    // working offset the loop below tries to keep.
                    var trabajoHijoOriginal = schedule.GetWork(fechaInicioOriginal, renglon.FechaInicio);
                    var fechaDeInicio = renglon.FechaInicio.AddDays(diferencia).Date;
                    var trabajoHijoNuevo = schedule.GetWork(fechaInicioPropuestaEnDiaLaborable, fechaDeInicio);
                    // Nudges the child's start by half days until the working hours between the
                    // group start and the child start equal what they were before the move, so
                    // each child keeps its working offset from the group even when the day shift
                    // lands on non-working days. The loop ends when the two work totals match
                    // exactly or when a half-day step crosses past the original total.
                    while (!Equals(trabajoHijoNuevo, trabajoHijoOriginal))
                    {
                        var haciaAdelante = trabajoHijoNuevo < trabajoHijoOriginal;
                        fechaDeInicio = haciaAdelante ? fechaDeInicio.AddDays(.5) : fechaDeInicio.AddDays(-.5);
                        trabajoHijoNuevo = schedule.GetWork(fechaInicioPropuestaEnDiaLaborable, fechaDeInicio);
                        // The search stops when a half-day step crosses the target. Without this
                        // check the loop could step back and forth forever when no half-day
                        // position matches the work total exactly.
                        if (haciaAdelante != (trabajoHijoNuevo < trabajoHijoOriginal))
                            break;
                    }   
                    if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                        MueveAgrupador(renglon, fechaDeInicio, tipoMovimiento);
                    else
                        MueveActividad(renglon, fechaDeInicio, tipoMovimiento);
                }
            }
            // For a manual move, the group's original start is taken from its FechaInicio as it
            // stands once the children have been moved.
            if (tipoMovimiento == TipoMovimiento.Manual)
            {
                renglonAgrupador.FechaInicioOriginal = renglonAgrupador.FechaInicio;
            }
            this.changeTrackerRenglones.TrackAddOrUpdate(renglonAgrupador);  
        }

        /// <summary>
        /// Collects the start dates demanded by predecessor links on this group and on each group
        /// above it. It returns an empty list when no group in the chain has predecessors.
        /// </summary>
        private IList<DateTime> FechaDeInicioPorRestriccionDeVinculosEnAgrupadores(TProgramable renglonAgrupador)
        {
            var fechasDeInicio = new List<DateTime>();
            if (renglonAgrupador.VinculosPredecesoras.Count > 0)
                fechasDeInicio.Add(AjustaFechaInicioPorVinculosPredecesores(renglonAgrupador.VinculosPredecesoras.ToList()));
            // The dates demanded by the links of groups further up are collected as well.
            if (renglonAgrupador.RenglonPadre != null)
                fechasDeInicio.AddRange(FechaDeInicioPorRestriccionDeVinculosEnAgrupadores(renglonAgrupador.RenglonPadre));
            return fechasDeInicio;
        }

        /// <summary>
        /// Rebuilds an edited per-day distribution so that it starts at the row's start and uses
        /// only working days. The row must have at least one per-day entry, because Keys.Min and
        /// Keys.Max need a non-empty collection; MueveActividad checks this first. Gaps between the
        /// first and last entries are first filled with zeros. Then, walking the entries in date
        /// order, non-working days from the start get zero. An entry dated on a working day takes
        /// the next working slot, and entries dated on non-working days are dropped. Example: with
        /// a Wednesday start, entries Fri 5, Sat 0, Mon 7 and Saturdays off become Wed 5, Thu 7.
        /// </summary>
        public void AjustaDistribuciones(TProgramable renglon)
        {
            var nuevasDistribuciones = new Dictionary<DateTime, decimal>();
            var diaHoy = renglon.FechaInicio.Date;
            for (var fecha = renglon.CantidadesPorDia.Keys.Min(); fecha <= renglon.CantidadesPorDia.Keys.Max(); fecha = fecha.AddDays(1))
            {
                if (!renglon.CantidadesPorDia.Select(d => d.Key.Date).Contains(fecha))
                {
                    renglon.CantidadesPorDia.Add(fecha, 0);
                }
            }
            var diccionarioOrdenado = renglon.CantidadesPorDia.OrderBy(d => d.Key);
            foreach (var distribucion in diccionarioOrdenado)
            {
                while (!schedule.IsWorkingDay(diaHoy))
                {
                    nuevasDistribuciones.Add(diaHoy, 0);
                    diaHoy = diaHoy.AddDays(1);
                }
                if (schedule.IsWorkingDay(distribucion.Key))
                {
                    nuevasDistribuciones.Add(diaHoy, distribucion.Value);
                    diaHoy = diaHoy.AddDays(1);
                }
            }
            renglon.CantidadesPorDia = nuevasDistribuciones;
        }

        /// <summary>
        /// An activity adds the rounded amount to what it already has, which is how additional
        /// quantity is accumulated over repeated calls. Any other row type is reset to its full
        /// Cantidad.
        /// </summary>
        private void AsignaCantidadProgramada(TProgramable renglon, decimal cantidadProgramada)
        {
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Actividad)
                renglon.CantidadProgramada += Math.Round(cantidadProgramada, decimalesCantidades);
            else
                renglon.CantidadProgramada = renglon.Cantidad;
        }

        /// <summary>
        /// Sets a new end, adds the given quantity and spreads it over diaInicio to diaFin. It then
        /// processes successors as a link-driven move and refreshes the parent groups. Any
        /// interruption whose end is on or after the new end is removed first. If the new end falls
        /// on or after that interruption's start date, the end is pulled back to the interruption's
        /// start. Example: with an interruption from day 10 to day 12, a new end on day 11 becomes
        /// the interruption's day-10 start. A new end on day 8 only removes the interruption.
        /// </summary>
        public void CambiaDuracionDeTarea(TProgramable renglon, DateTime fecha, decimal cantidadProgramada, DateTime diaInicio, DateTime diaFin)
        {
            foreach (KeyValuePair<DateTime, DateTime> interrupcionFecha in renglon.InterrupcionesFechas.ToList())
            {
                if (interrupcionFecha.Value >= fecha)
                {
                    renglon.InterrupcionesFechas.Remove(interrupcionFecha.Key);
                    // Interruption offsets are rebuilt after each removal, so later steps see work
                    // measured without the removed interruption.
                    ActualizarInterrupcionesDesdeFechas(renglon);
                    fecha = fecha.Date >= interrupcionFecha.Key.Date ? interrupcionFecha.Key : fecha;
                }
            }

            EstablecePropiedadesPorCambioEnFechaDeFin(renglon, fecha);
            AsignaCantidadProgramada(renglon, cantidadProgramada);
            CalculaDistribucionesConcepto(renglon, diaInicio, diaFin, cantidadProgramada);
            if (renglon.VinculosSucesoras.Count > 0)
                ProcesaVinculosSucesoras(renglon, TipoMovimiento.PorVinculo);
            ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);
            this.changeTrackerRenglones.TrackAddOrUpdate(renglon);
        }

        /// <summary>
        /// Works like the five-argument overload, but keeps the programmed quantity. Edited
        /// distributions are re-laid with AjustaDistribuciones, which needs at least one per-day
        /// entry, and unedited ones are recalculated over the given span.
        /// </summary>
        public void CambiaDuracionDeTarea(TProgramable renglon, DateTime fechaFinActivuidad, DateTime diaInicio, DateTime diaFin)
        {
            foreach (var interrupcionFechas in renglon.InterrupcionesFechas.ToList())
            {
                if (interrupcionFechas.Value >= fechaFinActivuidad)
                {
                    renglon.InterrupcionesFechas.Remove(interrupcionFechas.Key);
                    ActualizarInterrupcionesDesdeFechas(renglon);
                    fechaFinActivuidad = fechaFinActivuidad.Date >= interrupcionFechas.Key.Date ? interrupcionFechas.Key : fechaFinActivuidad;
                }
            }
            EstablecePropiedadesPorCambioEnFechaDeFin(renglon, fechaFinActivuidad);

            if (renglon.DistribucionesEditadas)
            {
                AjustaDistribuciones(renglon);
            }
            else
                CalculaDistribucionesConcepto(renglon, diaInicio, diaFin, renglon.CantidadProgramada);

            if (renglon.VinculosSucesoras.Count > 0)
                ProcesaVinculosSucesoras(renglon, TipoMovimiento.PorVinculo);
            ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual);
            this.changeTrackerRenglones.TrackAddOrUpdate(renglon);
        }

        /// <summary>
        /// Turns a value typed into one Gantt period into quantity units for an activity, then
        /// applies it to that period. An amount is divided by the unit price, giving 0 when the
        /// price is 0, so 1000 at a price of 250 gives 4. A percentage is applied to Cantidad, so
        /// 25 on a Cantidad of 80 gives 20. A group receives the values unchanged.
        /// </summary>
        public void AjustaDistribucion(TProgramable renglon, decimal valor, decimal valorAnterior, DateTime fechaIniPeriodo, TipoDeDistribucionEnGantt distribucionActual, TipoDeEscalaDistribucion escalaActual)
        {
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Actividad)
            {
                if (distribucionActual == TipoDeDistribucionEnGantt.Importe || distribucionActual == TipoDeDistribucionEnGantt.ImporteSinPorCiento)
                {
                    valor = renglon.PrecioUnitario != 0 ? Math.Round(valor / renglon.PrecioUnitario, decimalesCantidades) : 0;
                    valorAnterior = renglon.PrecioUnitario != 0 ? Math.Round(valorAnterior / renglon.PrecioUnitario, decimalesCantidades) : 0;
                }
                if (distribucionActual == TipoDeDistribucionEnGantt.Porcentual || distribucionActual == TipoDeDistribucionEnGantt.PorcentualSinTotal)
                {
                    valor = Math.Round(valor * renglon.Cantidad / 100, decimalesCantidades);
                    valorAnterior = Math.Round(valorAnterior * renglon.Cantidad / 100, decimalesCantidades);
                }
            }
            // The period runs from the given start to the end of its scale step, at 23:00 so that
            // the last day counts in full.
            var fechaFinPeriodo = GetEndPeriodDate(fechaIniPeriodo.Date, escalaActual).Date.AddHours(23);
            
            this.CreaDistribucionEnPeriodo(renglon, valorAnterior, valor, fechaIniPeriodo, fechaFinPeriodo);
        }

        /// <summary>
        /// Finds the last day of the period that starts at the given date. A daily period ends on
        /// the same day. A weekly period ends six days later. A fortnightly period ends on the 15th
        /// or on the month's last day, so day 20 of a 30-day month ends on the 30th. A monthly
        /// period ends on the month's last day. Any other scale yields DateTime.MinValue.
        /// </summary>
        private static DateTime GetEndPeriodDate(DateTime dateTime, TipoDeEscalaDistribucion escalaActual)
        {
            switch (escalaActual)
            {
                case TipoDeEscalaDistribucion.Diaria:
                    return dateTime;
                case TipoDeEscalaDistribucion.Semanal:
                    return dateTime.AddDays(6);
                case TipoDeEscalaDistribucion.Quincenal:
                    dateTime = dateTime.Day <= 15 ? new DateTime(dateTime.Year, dateTime.Month, 15) : new DateTime(dateTime.Year, dateTime.Month, DateTime.DaysInMonth(dateTime.Year, dateTime.Month));
                    break;
                case TipoDeEscalaDistribucion.Mensual:
                    dateTime = new DateTime(dateTime.Year, dateTime.Month, DateTime.DaysInMonth(dateTime.Year, dateTime.Month));
                    break;
                default:
                    return DateTime.MinValue;
            }
            return dateTime;
        }

        /// <summary>
        /// Writes a value into a period and widens the row's span when needed. An unscheduled row
        /// starts at the period's start. An activity ends at the period's end and is marked
        /// scheduled. A group goes through EstableceFechaFin, which creates tasks for its children
        /// with the value as the quantity. For a scheduled row, the start moves back only when the
        /// row begins at or after the period's end. The end moves forward only when the row ends at
        /// or before the period's start.
        /// </summary>
        public void CreaDistribucionEnPeriodo(TProgramable renglon, decimal valorAnterior, decimal valor, DateTime fechaIniPeriodo, DateTime fechaFinPeriodo)
        {
            fechaIniPeriodo = EstableceFechaEnDiaLaboral(fechaIniPeriodo, TipoFecha.FechaInicio);
            if (!renglon.EstaProgramada)
            {
                EstableceFechaInicio(renglon, fechaIniPeriodo, TipoMovimiento.Manual);
                if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Actividad)
                {
                    EstablecePropiedadesPorCambioEnFechaDeFin(renglon, fechaFinPeriodo);
                    renglon.EstaProgramada = true;
                }
                else
                {
                    EstableceFechaFin(renglon, fechaFinPeriodo, valor);
                }
            }
 
            else
            {
                var fechaInicioRenglon = renglon.FechaInicio;
                var fechaFinRenglon = renglon.FechaFin;
                if (fechaIniPeriodo.Date < fechaInicioRenglon.Date)
                {
                    if (fechaInicioRenglon <= fechaIniPeriodo || fechaInicioRenglon>= fechaFinPeriodo)
                    {
                        EstablecePropiedadesPorCambioEnFechaDeinicio(renglon, fechaIniPeriodo, TipoMovimiento.Manual);
                        // A start change recomputes the end from the effort. Restoring the end
                        // captured earlier keeps the row's end in place while its start moves
                        // back.
                        EstablecePropiedadesPorCambioEnFechaDeFin(renglon, fechaFinRenglon);
                    }
                }
            if (fechaFinPeriodo.Date > fechaFinRenglon.Date)
            {
                    if (fechaFinRenglon <= fechaIniPeriodo || fechaFinRenglon >= fechaFinPeriodo)
                    {
                        EstablecePropiedadesPorCambioEnFechaDeFin(renglon,
                            fechaFinPeriodo.Date > fechaFinRenglon.Date ? fechaFinPeriodo : fechaFinRenglon);
                    }
            }
        }

            // The period now carries an explicit value, so the row is flagged as distributed and
            // no longer derived from output rates. The value change itself is handled by the
            // distribution service, with separate paths for activities and groups.
            renglon.CantidadesDistribuidas = true;
            renglon.FechasSegunRendimiento = false;
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Actividad)
            {
                servicioCalculoDistribucion.ActualizaDistribucionPorEdicion(renglon, valor, valorAnterior, fechaIniPeriodo, fechaFinPeriodo);
            }
            else
            {
                servicioCalculoDistribucion.ActualizaDistribucionAgrupadorPorEdicion(renglon, valor, valorAnterior, fechaIniPeriodo, fechaFinPeriodo);
            }
            this.changeTrackerRenglones.TrackAddOrUpdate(renglon);
        }

        /// <summary>
        /// Unscheduling an unscheduled row does nothing. Otherwise the row and its scheduled
        /// descendants are cleared.
        /// </summary>
        public void ReiniciarActividad(TProgramable renglon)
        {
            if (!renglon.EstaProgramada)
                return;
            ReiniciarRenglonConHijos(renglon);
        }

        /// <summary>
        /// The row is recorded before it is cleared, so the caller sees it even though its fields
        /// are then emptied. Dates reset to today, quantities and day counts to zero, and
        /// interruptions and distributions are dropped. All its links are removed, which can move
        /// former successors. Scheduled children are cleared recursively. An activity refreshes its
        /// parent groups; a group does not refresh its own parents here.
        /// </summary>
        private void ReiniciarRenglonConHijos(TProgramable renglon)
        {
            ChangeTrackerRenglones.TrackAddOrUpdate(renglon);
            renglon.CantidadesDistribuidas = false;
            renglon.FechaInicio = DateTime.Today;
            renglon.FechaFin = DateTime.Today;
            renglon.FechaInicioOriginal = renglon.FechaInicio;
            renglon.Esfuerzo = 0;
            renglon.CantidadProgramada = 0.0m;
            renglon.CantidadProgramadaAnterior = 0.0m;
            renglon.TotalProgramado = 0.0m;
            renglon.EstaProgramada = false;
            renglon.DiasCalendario = 0.0m;
            renglon.DiasTrabajables = 0.0m;
            renglon.Interrupciones = new Dictionary<double, double>();
            renglon.InterrupcionesFechas = new Dictionary<DateTime, DateTime>();
            renglon.CantidadesPorDia = null;
            renglon.DistribucionSemanal = null;
            renglon.DistribucionQuincenal = null;
            renglon.DistribucionMensual = null;
            renglon.FechasSegunRendimiento = false;
            renglon.DistribucionesEditadas = false;
            EliminaVinculosDeRenglones(new List<TProgramable>{renglon});
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var renglonHijo in renglon.RenglonesHijos)
                {
                    if (renglonHijo.EstaProgramada)
                        ReiniciarRenglonConHijos(renglonHijo);
                }
            }
            else
            {
                ActualizaProgramacionDeAgrupadorPadre(renglon.RenglonPadre, TipoMovimiento.Manual); 
            }
        }

        /// <summary>
        /// Every recalculation also records the row, so callers do not need to track it themselves.
        /// </summary>
        public void CalculaDistribucionesConcepto(TProgramable renglon, DateTime diaInicio, DateTime diaFin, decimal cantidadPorDistribuir)
        {
            servicioCalculoDistribucion.CalculaDistribuciones(renglon, diaInicio, diaFin, cantidadPorDistribuir);
            changeTrackerRenglones.TrackAddOrUpdate(renglon);
        }

        /// <summary>
        /// Refreshes this group and then each ancestor in turn. Each level is recalculated after
        /// its child level, so the change reaches the top.
        /// </summary>
        public void ActualizaProgramacionDeAgrupadorPadre(TProgramable renglonAgrupador, TipoMovimiento tipoMovimiento)
        {
            if (renglonAgrupador == null)
                return;
            ActualizaProgramacionDeAgrupador(renglonAgrupador, tipoMovimiento);
            if (renglonAgrupador.RenglonPadre != null)
            {
                ActualizaProgramacionDeAgrupadorPadre(renglonAgrupador.RenglonPadre, tipoMovimiento);
            }
        }

        /// <summary>
        /// Refreshes the groups one level at a time. Each non-null group is recalculated, and the
        /// call repeats with the distinct parents of those groups. It stops once only null parents
        /// remain. Example: two activities under group G, whose parent is root R. G is refreshed,
        /// then R, then R's missing parent yields only a null and the recursion ends.
        /// </summary>
        public void ActualizaProgramacionDeAgrupadores(IList<TProgramable> agrupadoresPorActualizar, TipoMovimiento tipoMovimiento)
        {
            IList<TProgramable> ls = new List<TProgramable>();
            foreach (var agrupadorPorActualizar in agrupadoresPorActualizar)
            {
                if (agrupadorPorActualizar == null)
                    continue;
                ActualizaProgramacionDeAgrupador(agrupadorPorActualizar, tipoMovimiento);
                ls.Add(agrupadorPorActualizar);
            }
            
            if (ls.Count() > 0)
            {
                agrupadoresPorActualizar = ObtenerAgrupadoresPorActualizar(ls);
                ActualizaProgramacionDeAgrupadores(agrupadoresPorActualizar, tipoMovimiento);   
            }
        }

        /// <summary>
        /// Rebuilds a group's span from its scheduled children. With none scheduled, the group
        /// becomes unscheduled. Its start is the earliest child start, or today when it has no
        /// children, and its quantities and day counts go to zero. Its links are also removed,
        /// which can move former successors. Otherwise it spans from the earliest child start to
        /// the latest child end, its programmed quantity becomes its Cantidad, and its total is the
        /// sum of the children's totals. Raiz rows are not recorded in the tracker.
        /// </summary>
        public void ActualizaProgramacionDeAgrupador(TProgramable renglonAgrupador, TipoMovimiento tipoMovimiento)
        {
            if (renglonAgrupador == null || renglonAgrupador.RenglonesHijos == null)
                return;
            var fechaFinAntesActualizacion = renglonAgrupador.FechaFin;
            if (renglonAgrupador.TipoRenglonPrograma != TipoRenglonPrograma.Raiz)
                changeTrackerRenglones.TrackAddOrUpdate(renglonAgrupador);
            var renglonesHijosActualizados = renglonAgrupador.RenglonesHijos.Where(r => r.EstaProgramada).ToList();
            if (!renglonesHijosActualizados.Any())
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
                EliminaVinculosDeRenglones(new List<TProgramable>{renglonAgrupador});
            }
            else
            {
                renglonAgrupador.FechaInicio = renglonesHijosActualizados.Min(f => f.FechaInicio);
                renglonAgrupador.FechaInicioOriginal =renglonesHijosActualizados.Min(f => f.FechaInicioOriginal);
                renglonAgrupador.FechaFin = renglonesHijosActualizados.Max(f => f.FechaFin);
                renglonAgrupador.Esfuerzo = schedule.GetWork(renglonAgrupador.FechaInicio, renglonAgrupador.FechaFin);
                renglonAgrupador.DiasCalendario = fechasProgramaService.ObtieneDiasCalendario(renglonAgrupador.FechaInicio, renglonAgrupador.FechaFin);
                renglonAgrupador.DiasTrabajables = fechasProgramaService.ObtieneDiasTrabajables(renglonAgrupador.FechaInicio, renglonAgrupador.FechaFin);
                renglonAgrupador.EstaProgramada = true;
                renglonAgrupador.CantidadProgramada = renglonAgrupador.Cantidad;
                renglonAgrupador.TotalProgramado = renglonesHijosActualizados.Sum(s => s.TotalProgramado);
            }
            servicioCalculoDistribucion.RecalculaDistribucionesAgrupador(renglonAgrupador);
            // Successors of the group move only when the group's end actually changed.
            if(fechaFinAntesActualizacion != renglonAgrupador.FechaFin && renglonAgrupador.VinculosSucesoras.Count() > 0)
                ProcesaVinculosSucesoras(renglonAgrupador, tipoMovimiento);
        }

        /// <summary>
        /// Adds an interruption to a row and may also move the row. The row is always flagged as
        /// having edited distributions. An interruption covering no working day is ignored, but the
        /// start and end are still applied. For a valid one, its start is moved forward and its end
        /// backward onto working days. The dictionary is then rebuilt from the old entries plus the
        /// new one, after the row is moved, so the row's end is reset to the new end and the work
        /// offsets are computed against the new start.
        /// </summary>
        public void CreaInterrupcion(TProgramable renglon, DateTime renglonFechaInicioNueva, DateTime renglonFechaFinNueva, DateTime interrupcionFechaInicio, DateTime interrupcionFechaFin)
        {
            renglon.DistribucionesEditadas = true;
            if (EsInterrupcionValida(interrupcionFechaInicio, interrupcionFechaFin))
            {
                interrupcionFechaInicio = EstableceFechaEnDiaLaboral(interrupcionFechaInicio, TipoFecha.FechaInicio);
                interrupcionFechaFin = EstableceFechaEnDiaLaboral(interrupcionFechaFin, TipoFecha.FechaFin);
                var interrupcionesFechasLs = new List<KeyValuePair<DateTime, DateTime>>();
                foreach (var keyValuePair in renglon.InterrupcionesFechas)
                {
                    interrupcionesFechasLs.Add(keyValuePair);
                }
                interrupcionesFechasLs.Add(new KeyValuePair<DateTime, DateTime>(interrupcionFechaInicio, interrupcionFechaFin));
                renglon.InterrupcionesFechas = new Dictionary<DateTime, DateTime>();
                if (renglon.FechaInicio != renglonFechaInicioNueva)
                {
                    EstablecePropiedadesPorCambioEnFechaDeinicio(renglon, renglonFechaInicioNueva, TipoMovimiento.Manual);
                    EstablecePropiedadesPorCambioEnFechaDeFin(renglon, renglonFechaFinNueva);
                }
                foreach (var interrupcion in interrupcionesFechasLs)
                {
                    // Dictionary.Add throws ArgumentException on a duplicate key, so a new
                    // interruption that starts at the same moment as an existing one stops the
                    // rebuild with an exception.
                    CreaInterrupcionFechas(renglon, interrupcion.Key, interrupcion.Value, renglonFechaFinNueva);
                }
                ActualizarInterrupcionesDesdeFechas(renglon);
            }
            else
            {
                if (renglon.FechaInicio != renglonFechaInicioNueva)
                {
                    EstablecePropiedadesPorCambioEnFechaDeinicio(renglon, renglonFechaInicioNueva, TipoMovimiento.Manual);
                    EstablecePropiedadesPorCambioEnFechaDeFin(renglon, renglonFechaFinNueva);
                }
            }
        }


        /// <summary>
        /// Records one interruption and sets the row's end to 23:00 of the working day found by
        /// searching forward from the requested end.
        /// </summary>
        public void CreaInterrupcionFechas(TProgramable renglon, DateTime interrupcionFechaInicio, DateTime interrupcionFechaFin, DateTime renglonFechaFinNueva)
        {
            renglon.InterrupcionesFechas.Add(interrupcionFechaInicio, interrupcionFechaFin);
            renglon.FechaFin = EstableceFechaEnDiaLaboral(renglonFechaFinNueva, TipoFecha.FechaInicio).Date.AddHours(23);
        }

        /// <summary>
        /// Converts each interruption from dates into work offsets, keyed by the work from the
        /// row's start to the interruption and valued by the work inside it. Entries are processed
        /// in start order. The interruptions already added are passed in each time, so each offset
        /// is measured against the earlier interruptions.
        /// </summary>
        public void ActualizarInterrupcionesDesdeFechas(TProgramable renglon)
        {
            renglon.Interrupciones = new Dictionary<double, double>();
            foreach (var interrupcion in renglon.InterrupcionesFechas.OrderBy(k => k.Key))
            {
                var interrupcionLocalInicio = schedule.GetWork(renglon.FechaInicio, interrupcion.Key, renglon.Interrupciones);
                var interrupcionLocalFin = schedule.GetWork(interrupcion.Key, interrupcion.Value);
                renglon.Interrupciones.Add(interrupcionLocalInicio, interrupcionLocalFin);
            }
        }

        /// <summary>
        /// A range is valid when the schedule reports nonzero work between its two dates.
        /// </summary>
        public bool EsRangoValido(TProgramable renglon, DateTime rangoFechaInicio, DateTime rangoFechaFin)
        {
            if ((decimal) schedule.GetWork(rangoFechaInicio, rangoFechaFin) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks each calendar day from the start date to the end date, both included, and returns
        /// true at the first working day.
        /// </summary>
        public bool EsInterrupcionValida(DateTime interrupcionFechaInicio, DateTime interrupcionFechaFin)
        {
            for (var fecha = interrupcionFechaInicio.Date; fecha <= interrupcionFechaFin.Date; fecha = fecha.AddDays(1))
            {
                if (schedule.IsWorkingDay(fecha)) return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a link from origin to destination and moves the destination to match. It returns
        /// null when the link would form a cycle or when the same origin and destination are
        /// already linked. The circular check reads both rows' RenglonPadre, so both rows need a
        /// parent. The new link is added to both rows before EstableceAplazamiento applies a zero
        /// lag, which immediately moves the destination.
        /// </summary>
        public TVinculo CreaVinculo(TProgramable renglonOrigen, TProgramable renglonDestino, TipoDeVinculo tipoDeVinculo)
        {
            referenciaCircular = false;
            if (VerificaReferenciaCircularEnVinculos(renglonOrigen, renglonDestino))
                return null;
            if (renglonOrigen.VinculosSucesoras.SingleOrDefault(v => v.RenglonInicio.Equals(renglonOrigen) && v.RenglonFin.Equals(renglonDestino)) == null)
            {
                var vinculoNuevo = new TVinculo
                                   {
                                       RenglonInicio = renglonOrigen,
                                       RenglonFin = renglonDestino,
                                       Tipo = tipoDeVinculo
                                   };
                renglonOrigen.AddSucesora(vinculoNuevo);
                renglonDestino.AddPredecesora(vinculoNuevo);
                EstableceAplazamiento(vinculoNuevo, 0, string.Empty);
                return vinculoNuevo;
            }
            return null;
        }

        /// <summary>
        /// Changing the link type immediately moves the successor under the new rule.
        /// </summary>
        public void EstableceTipoDeVinculo(TVinculo vinculo, TipoDeVinculo tipoDeVinculo)
        {
            vinculo.Tipo = tipoDeVinculo;
            this.ProcesaVinculo(vinculo, TipoMovimiento.PorVinculo);
        }

        /// <summary>
        /// A null string keeps the current lag text and an empty string clears it. The successor is
        /// then moved at once.
        /// </summary>
        public void EstableceAplazamiento(TVinculo vinculo, decimal aplazamiento, string cadenaAplazamiento)
        {
            vinculo.Aplazamiento = aplazamiento;
            if(cadenaAplazamiento != null)
                vinculo.CadenaAplazamiento = cadenaAplazamiento;
            ProcesaVinculo(vinculo, TipoMovimiento.PorVinculo);
        }

        /// <summary>
        /// Links each selected row to the next one as finish-to-start, so A, B, C gives A→B and
        /// B→C. Pairs rejected by CreaVinculo are skipped without a message.
        /// </summary>
        public void VinculaRenglonesSeleccionados(IList<TProgramable> renglonesSeleccionados)
        {
            if (renglonesSeleccionados.Count <= 1) return;

            for (var i = 0; i < renglonesSeleccionados.Count - 1; i++)
            {
                var rBase = renglonesSeleccionados[i];
                var rNext = renglonesSeleccionados[i + 1];

                CreaVinculo(rBase, rNext, TipoDeVinculo.FinInicio);
            }
        }

        /// <summary>
        /// Removes a link and moves the former successor to its own latest constraint: its original
        /// start, its remaining predecessor links, and the start of any enclosing group that still
        /// has predecessors. The successor and its descendants are first removed from
        /// ActividadesDesplazadas, so they can move again.
        /// </summary>
        public void EliminaVinculo(TVinculo vinculo)
        {
            PreparaActividadSucesora(vinculo.RenglonFin);
            var renglonActualizado = vinculo.RenglonFin;
            vinculo.RenglonInicio.VinculosSucesoras.Remove(vinculo);
            vinculo.RenglonInicio = null;
            vinculo.RenglonFin.VinculosPredecesoras.Remove(vinculo);
            vinculo.RenglonFin = null;
            IList<DateTime> fechaInicioNueva = new List<DateTime>();
            fechaInicioNueva.Add(renglonActualizado.FechaInicioOriginal);
            if (renglonActualizado.VinculosPredecesoras.Count > 0)
                fechaInicioNueva.Add(AjustaFechaInicioPorVinculosPredecesores(renglonActualizado.VinculosPredecesoras.ToList()));
            if (renglonActualizado.RenglonPadre != null)
                VerificaVinculosDeRenglonesPadres(renglonActualizado.RenglonPadre, ref fechaInicioNueva);
            MueveTarea(renglonActualizado, fechaInicioNueva.Max(), TipoMovimiento.PorVinculo);
            changeTrackerRenglones.AddedOrUpdatedEntities.Add(renglonActualizado);
        }

        /// <summary>
        /// For each ancestor that has predecessor links, its current start is added as a floor for
        /// the new start. The constraint is not recomputed here.
        /// </summary>
        private void VerificaVinculosDeRenglonesPadres(TProgramable renglonPadre, ref IList<DateTime> fechaInicioNueva)
        {
            if (renglonPadre.VinculosPredecesoras.Count > 0)
            {
                fechaInicioNueva.Add(renglonPadre.FechaInicio);
            }
            if (renglonPadre.RenglonPadre != null)
                VerificaVinculosDeRenglonesPadres(renglonPadre.RenglonPadre, ref fechaInicioNueva);
        }
        
        /// <summary>
        /// The successor is recorded before the link is detached, because EliminaVinculo clears the
        /// link's row references.
        /// </summary>
        public void EliminaUnVinculo(TVinculo vinculo)
        {
            if (vinculo == null)
                return;
            ChangeTrackerRenglones.TrackAddOrUpdate(vinculo.RenglonFin);
            EliminaVinculo(vinculo);
        }

        /// <summary>
        /// Each pass takes a fresh copy and removes its first link. EliminaUnVinculo takes that
        /// link out of the live collection, so the loop ends once the collection is empty.
        /// </summary>
        public void EliminaVinculosDeRenglones(IList<TProgramable> renglones)
        {
            foreach (var renglon in renglones)
            {
                while (renglon.VinculosPredecesoras.Count > 0)
                {
                    var vinculosPorEliminar = renglon.VinculosPredecesoras.ToList();
                    EliminaUnVinculo(vinculosPorEliminar[0]);
                }
                while (renglon.VinculosSucesoras.Count > 0)
                {
                    var vinculosPorEliminar = renglon.VinculosSucesoras.ToList();
                    EliminaUnVinculo(vinculosPorEliminar[0]);
                }
            }
        }
        
        /// <summary>
        /// Takes the latest start demanded by any of the links and moves it forward onto a working
        /// day. The list must not be empty; callers check Count before calling.
        /// </summary>
        public DateTime AjustaFechaInicioPorVinculosPredecesores(IList<TVinculo> vinculosPredecesores)
        {
            var fechaInicio = vinculosPredecesores.Select(ProcesaActividadSucesora).ToList();
            return EstableceFechaEnDiaLaboral(fechaInicio.Max(), TipoFecha.FechaInicio);
        }

        /// <summary>
        /// Loops over a copy of the successor links, so a successor move that changes the links
        /// does not break the loop. For link-driven moves, each successor is first removed from
        /// ActividadesDesplazadas so it can move again.
        /// </summary>
        public void ProcesaVinculosSucesoras(TProgramable renglon, TipoMovimiento tipoMovimiento)
        {
            foreach (var vinculo in renglon.VinculosSucesoras.ToList())
            {
                if (tipoMovimiento == TipoMovimiento.PorVinculo)
                    PreparaActividadSucesora(vinculo.RenglonFin);
                ProcesaVinculo(vinculo, tipoMovimiento);
            }
        }

        /// <summary>
        /// Reports whether the new link would close a cycle. It looks for the destination, or the
        /// destination's parent, upstream of the base row, its parent, its child and grandchild
        /// rows, and the destination's own descendants. Deeper levels are reached by recursion. The
        /// answer is carried in referenciaCircular, and each stage returns as soon as it is set.
        /// </summary>
        private bool VerificaReferenciaCircularEnVinculos(TProgramable renglonBase, TProgramable renglonDestino)
        {
            VerificaReferenciaCircularEnRenglon(renglonBase.VinculosPredecesoras, renglonDestino.Oid);
            VerificaReferenciaCircularEnRenglon(renglonBase.VinculosPredecesoras, renglonDestino.RenglonPadre.Oid);
            if (referenciaCircular)
                return true;
            VerificaReferenciaCircularEnRenglon(renglonBase.RenglonPadre.VinculosPredecesoras, renglonDestino.Oid);
            VerificaReferenciaCircularEnRenglon(renglonBase.RenglonPadre.VinculosPredecesoras, renglonDestino.RenglonPadre.Oid);
            if (referenciaCircular)
                return true;
            if (renglonBase.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var renglonBaseHijo in renglonBase.RenglonesHijos)
                {
                    if (referenciaCircular)
                        return true;
                    VerificaReferenciaCircularEnRenglon(renglonBaseHijo.VinculosPredecesoras, renglonDestino.Oid);
                    VerificaReferenciaCircularEnRenglon(renglonBaseHijo.VinculosPredecesoras, renglonDestino.RenglonPadre.Oid);
                    if (renglonBaseHijo.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                    {
                        foreach (var renglonBaseNieto in renglonBaseHijo.RenglonesHijos)
                        {
                            if (referenciaCircular)
                                return true;
                            VerificaReferenciaCircularEnVinculos(renglonBaseNieto, renglonDestino);
                        }
                    }
                }
            }
            if (renglonDestino.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var renglonDestinoHijo in renglonDestino.RenglonesHijos)
                {
                    if (referenciaCircular)
                        return referenciaCircular;
                    VerificaReferenciaCircularEnRenglon(renglonBase.VinculosPredecesoras, renglonDestinoHijo.Oid);
                    VerificaReferenciaCircularEnRenglon(renglonBase.RenglonPadre.VinculosPredecesoras, renglonDestinoHijo.Oid);
                    VerificaReferenciaCircularEnRenglon(renglonBase.VinculosPredecesoras, renglonDestinoHijo.RenglonPadre.Oid);
                    VerificaReferenciaCircularEnRenglon(renglonBase.RenglonPadre.VinculosPredecesoras, renglonDestinoHijo.RenglonPadre.Oid);
                    if (renglonDestinoHijo.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
                    {
                        foreach (var renglonDestinoNieto in renglonDestinoHijo.RenglonesHijos)
                        {
                            if (referenciaCircular)
                                return referenciaCircular;
                            VerificaReferenciaCircularEnVinculos(renglonBase, renglonDestinoNieto);
                        }
                    }
                }
            }
            if (renglonBase.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador && renglonDestino.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var renglonBaseHijo in renglonBase.RenglonesHijos)
                {
                    foreach (var renglonDestinoHijo in renglonDestino.RenglonesHijos)
                    {
                        if (referenciaCircular)
                            return referenciaCircular;
                        VerificaReferenciaCircularEnRenglon(renglonBaseHijo.VinculosPredecesoras, renglonDestinoHijo.Oid);
                    }
                }
            }
                return referenciaCircular;
        }

        /// <summary>
        /// Walks upstream depth first, through each predecessor's own predecessor links and through
        /// those of the predecessor's parent. It sets referenciaCircular when a predecessor has the
        /// destination's Oid. Example: if A is already a predecessor of B, creating B→A with base B
        /// and destination A finds A among B's predecessors. The walk reads each predecessor's
        /// RenglonPadre, so every row reached needs a parent.
        /// </summary>
        private void VerificaReferenciaCircularEnRenglon(IList<TVinculo> VinculosPredecesroresRenglonBase, int oidRenglonDestino)
        {
            if (VinculosPredecesroresRenglonBase == null || VinculosPredecesroresRenglonBase.Count() == 0)
                return;
            foreach (var vinculoPredecesor in VinculosPredecesroresRenglonBase)
            {
                if (referenciaCircular)
                    return;
                if (oidRenglonDestino == vinculoPredecesor.RenglonInicio.Oid)
                {
                    referenciaCircular = true;
                    return;
                }
                VerificaReferenciaCircularEnRenglon(vinculoPredecesor.RenglonInicio.VinculosPredecesoras, oidRenglonDestino);
                VerificaReferenciaCircularEnRenglon(vinculoPredecesor.RenglonInicio.RenglonPadre.VinculosPredecesoras, oidRenglonDestino);
            }
        }

        /// <summary>
        /// A link-driven move never puts a successor before its original start, because that date
        /// is part of the maximum. A manual move uses only the date the link demands.
        /// </summary>
        private void ProcesaVinculo(TVinculo vinculo, TipoMovimiento tipoMovimiento)
        {
            IList<DateTime> fechaInicioNueva = new List<DateTime>();
            fechaInicioNueva.Add(ProcesaActividadSucesora(vinculo));
            if (tipoMovimiento != TipoMovimiento.Manual)
                fechaInicioNueva.Add(vinculo.RenglonFin.FechaInicioOriginal);
            MueveTarea(vinculo.RenglonFin, fechaInicioNueva.Max(), tipoMovimiento);
        }

        /// <summary>
        /// Activities inside a group are cleared from ActividadesDesplazadas recursively. Groups
        /// are never in that list, so they need no removal.
        /// </summary>
        private void PreparaActividadSucesora(TProgramable renglon)
        {
            if(renglon.TipoRenglonPrograma == TipoRenglonPrograma.Actividad && ActividadesDesplazadas.Contains(renglon))
                ActividadesDesplazadas.Remove(renglon);
            if (renglon.TipoRenglonPrograma == TipoRenglonPrograma.Agrupador)
            {
                foreach (var renglonHijo in renglon.RenglonesHijos)
                { 
                    PreparaActividadSucesora(renglonHijo);
                }
            }
        }

        /// <summary>
        /// Finds the start a link demands of its successor. For finish-to-start and start-to-start,
        /// a base time at or before 12:00 is kept as a half-day start, and a later time becomes
        /// midnight of the next day. For finish-to-finish and start-to-finish, the start is found
        /// by going back from the base date by the successor's effort, so that the successor ends
        /// at the base date. The result is then moved onto a working day.
        /// </summary>
        private DateTime ProcesaActividadSucesora(TVinculo vinculo)
        {
            var fechaInicioNueva = new DateTime();
            var fechaBase = ProcesaAplazamiento(vinculo);
            switch (vinculo.Tipo)
            {
                case (TipoDeVinculo.FinInicio):
                case (TipoDeVinculo.InicioInicio):
                    fechaInicioNueva = fechaBase.Hour <= 12 ? fechaBase : fechaBase.AddDays(1).Date;
                    break;
                case (TipoDeVinculo.FinFin):
                case (TipoDeVinculo.InicioFin):
                    fechaInicioNueva = schedule.GetPastDate(fechaBase, vinculo.RenglonFin.Esfuerzo);
                    break;
            }
            fechaInicioNueva = EstableceFechaEnDiaLaboral(fechaInicioNueva, TipoFecha.FechaInicio);
            return fechaInicioNueva;
        }

        /// <summary>
        /// The base date is the predecessor's end for finish-to-start and finish-to-finish, and its
        /// start for the other two types. A trailing letter in the lag text picks the scale and the
        /// rest is the amount. Without a known letter, the whole text is read as working days.
        /// Example: "3s" means three weeks and "2" means two working days. Convert.ToDecimal parses
        /// using the current culture.
        /// </summary>
        private DateTime ProcesaAplazamiento(TVinculo vinculo)
        {
            var fechaAplazamiento = new DateTime();
            switch (vinculo.Tipo)
            {
                case (TipoDeVinculo.FinInicio):
                case (TipoDeVinculo.FinFin):
                    fechaAplazamiento = vinculo.RenglonInicio.FechaFin;
                    break;
                case (TipoDeVinculo.InicioInicio):
                case (TipoDeVinculo.InicioFin):
                    fechaAplazamiento = vinculo.RenglonInicio.FechaInicio;
                    break;
            }
            if (String.IsNullOrEmpty(vinculo.CadenaAplazamiento))
                return fechaAplazamiento;
            var sufijo = vinculo.CadenaAplazamiento[vinculo.CadenaAplazamiento.Length - 1].ToString();
            decimal aplazamientoValor;
            TipoDeEscalaDistribucion escala;
            if (SufijoValido(sufijo))
            {
                  aplazamientoValor = Convert.ToDecimal(vinculo.CadenaAplazamiento.Substring(0,vinculo.CadenaAplazamiento.Length-1));
                  escala = ConvierteStringAEscala(vinculo.CadenaAplazamiento.Substring(vinculo.CadenaAplazamiento.Length - 1, 1)); 
            }
            else
            {
                aplazamientoValor = Convert.ToDecimal(vinculo.CadenaAplazamiento);
                escala =  TipoDeEscalaDistribucion.Diaria;
            }
            fechaAplazamiento = DeterminaFechaSegunAplazamiento(fechaAplazamiento, aplazamientoValor, escala);
            return fechaAplazamiento;
        }

        /// <summary>
        /// Accepts only the letters m, q, s, d, l and c, in either case, as scale suffixes.
        /// </summary>
        public bool SufijoValido(string sufijo)
        {
            return sufijo == "m" || sufijo == "M" || sufijo == "q" || sufijo == "Q" || sufijo == "s" || sufijo == "S" ||
                   sufijo == "d" || sufijo == "D" || sufijo == "l" || sufijo == "L" || sufijo == "c" || sufijo == "C";
        }

        /// <summary>
        /// Moves the base date by the lag. Calendar days are added as they are. Working days become
        /// days × 8 of work added through the schedule, and the result is rounded to a half day. A
        /// positive lag finishing at or before 12:00 gives noon, and a later finish gives the next
        /// midnight. A negative lag gives midnight before 12:00 and noon otherwise. Weeks are seven
        /// calendar days each. Months go through AddMonths with the amount truncated, so 1.7 moves
        /// one month.
        /// </summary>
        private DateTime DeterminaFechaSegunAplazamiento(DateTime fechaAplazamiento, decimal aplazamiento, TipoDeEscalaDistribucion escala)
        {
            var fechaDeInicio = fechaAplazamiento;
            switch (escala)
            {
                case TipoDeEscalaDistribucion.DiasCalendario:
                    fechaDeInicio = fechaAplazamiento.AddDays((double) aplazamiento);
                    break;
                case TipoDeEscalaDistribucion.Diaria:
                    var diasPorHoras = (double) aplazamiento*8;
                    var fechaFin = schedule.GetFinish(fechaAplazamiento, diasPorHoras);
                    if (aplazamiento >= 0)
                    {
                        fechaDeInicio = fechaFin.Hour <= 12 ? fechaFin.Date.AddHours(12) : fechaFin.Date.AddDays(1);
                    }
                    else
                    {
                        fechaDeInicio = fechaFin.Hour < 12 ? fechaFin.Date : fechaFin.Date.AddHours(12);
                    }   
                    break;
                case TipoDeEscalaDistribucion.Semanal:
                    double diasDeMovimientoSemana = (double) aplazamiento*7;
                    fechaDeInicio = fechaAplazamiento.AddDays(diasDeMovimientoSemana);
                    break;
                case TipoDeEscalaDistribucion.Quincenal:
                    // Fortnights move whole months for each pair, and an odd one moves to the next
                    // half-month. Example: +3 from day 10 moves one month to day 10, then to the
                    // 16th. From day 20 it goes to the 1st of the following month. A negative odd
                    // amount snaps back to the 1st or 16th of the current month.
                    var mesesCompletosAMover = Convert.ToInt32(Math.Truncate(aplazamiento/2));
                    var esPar = Convert.ToInt32(aplazamiento%2);
                    fechaDeInicio = fechaAplazamiento.AddMonths(mesesCompletosAMover);
                    if (esPar != 0 && aplazamiento>0)
                    {
                        fechaDeInicio = fechaDeInicio.Day <= 15
                            ? new DateTime(fechaDeInicio.Year, fechaDeInicio.Month, 16)
                            : new DateTime(fechaDeInicio.AddMonths(1).Year, fechaDeInicio.AddMonths(1).Month, 1);
                    }
                    else if(esPar != 0 && aplazamiento <0)
                    {
                        fechaDeInicio = fechaDeInicio.Day <= 15
                            ? new DateTime(fechaDeInicio.Year, fechaDeInicio.Month, 1)
                            : new DateTime(fechaDeInicio.Year, fechaDeInicio.Month, 16);
                    }
                    break;
                case TipoDeEscalaDistribucion.Mensual:
                    fechaDeInicio = fechaAplazamiento.AddMonths((int) aplazamiento);
                    break;
            }
            return fechaDeInicio;
        }

        /// <summary>
        /// The letters t and l map to the working-day scale like d does, and any unknown text also
        /// falls back to that scale.
        /// </summary>
        internal TipoDeEscalaDistribucion ConvierteStringAEscala(string s)
        {
            switch (s)
            {
                case "m":
                case "M":
                    return TipoDeEscalaDistribucion.Mensual;
                case "q":
                case "Q":
                    return TipoDeEscalaDistribucion.Quincenal;
                case "s":
                case "S":
                    return TipoDeEscalaDistribucion.Semanal;
                case "d":
                case "D":
                case "t":
                case "T":
                case "l":
                case "L":
                    return TipoDeEscalaDistribucion.Diaria;
                case "c":
                case "C":
                    return TipoDeEscalaDistribucion.DiasCalendario;
                default:
                    return TipoDeEscalaDistribucion.Diaria;
            }
            
        }

        /// <summary>
        /// Finds where the effort runs out from the row's start, skipping its interruptions. The
        /// time is rounded to a half day: a finish at or before 12:00 becomes noon of that day and
        /// anything later becomes 23:00. Example: 09:00 and 12:00 give 12:00, and 12:30 gives
        /// 23:00. A missing interruption dictionary is created on the row first.
        /// </summary>
        public DateTime CalculaFechaFinPorEsfuerzo(TProgramable renglon, double esfuerzo)
        {
            if (renglon.Interrupciones == null)
            {
                renglon.Interrupciones = new Dictionary<double, double>();
            }
            var fechaFinB = schedule.GetFinish(renglon.FechaInicio, esfuerzo, renglon.Interrupciones);
            if (fechaFinB.TimeOfDay.Hours >= 12)
            {
                if (fechaFinB.TimeOfDay.Hours != 12 || fechaFinB.TimeOfDay.Minutes != 0)
                    return fechaFinB.Date.AddHours(23); 
            }
            return fechaFinB.Date.AddHours(12);
        }

        public double ObtieneTrabajo(TProgramable renglon)
        {
            return schedule.GetWork(renglon.FechaInicio, renglon.FechaFin, renglon.Interrupciones);
        }

        /// <summary>
        /// Dividing by 8 turns the schedule's work total into working days, matching the divisor
        /// used in the setters above.
        /// </summary>
        public double ObtieneDiasTrabajables(DateTime fechaInicio, DateTime fechaFin)
        {
            return schedule.GetWork(fechaInicio, fechaFin)/8;
        }

        /// <summary>
        /// Walks forward one calendar day at a time from the start, adding each day's working hours
        /// until the total reaches DiasTrabajables × hours per day. A fractional day count ends at
        /// noon and a whole count ends at 23:00. Example: 2.5 days at 8 hours needs 20 hours.
        /// Monday gives 8, Tuesday 16 and Wednesday 24, so the end is Wednesday at 12:00. Zero days
        /// leaves the loop unrun and returns the day before the start.
        /// </summary>
        internal DateTime ObtieneFechaFinSegunDiasTrabajables(TProgramable renglon)
        {
            var horasPorDia = fechasProgramaService.GetHorasJornadaLaboral();
            var horasBuscadas = renglon.DiasTrabajables*horasPorDia;
            var fecha = renglon.FechaInicio.AddDays(-1);
            decimal horasTranscurridas = 0.0m;

            var suma = renglon.DiasTrabajables - Math.Floor(renglon.DiasTrabajables) > 0 ? true : false;
            while (horasTranscurridas < horasBuscadas)
            {
                fecha = fecha.AddDays(1);
                var horasEnElDiaCalendario = calendario.ObtenerHorasLaborablesPorDia(fecha);
                horasTranscurridas = horasTranscurridas + (decimal)horasEnElDiaCalendario.TotalHours;
            }
            fecha = suma ? fecha.Date.AddHours(12) : fecha.Date.AddHours(23);
            return fecha;
        }

        /// <summary>
        /// Rebuilds the interruption dates from the stored work offsets after the row's start has
        /// moved, so each interruption keeps its working position within the row. Starts snap to
        /// noon or the next midnight, and ends snap to noon or 23:00.
        /// </summary>
        internal void ActualizaFechasInterrupcion(TProgramable renglon)
        {
            renglon.InterrupcionesFechas.Clear();
            foreach (var interrupcion in renglon.Interrupciones)
            {
                var fechaInicioInterrupcion = schedule.GetFinish(renglon.FechaInicio, interrupcion.Key, renglon.Interrupciones);
                fechaInicioInterrupcion = fechaInicioInterrupcion.Hour <= 12 ? fechaInicioInterrupcion.Date.AddHours(12) : fechaInicioInterrupcion.Date.AddDays(1);
                var fechaFinInterrupcion = schedule.GetFinish(fechaInicioInterrupcion, interrupcion.Value);
                fechaFinInterrupcion = fechaFinInterrupcion.Hour <= 12 ? fechaFinInterrupcion.Date.AddHours(12) : fechaFinInterrupcion.Date.AddHours(23);

                renglon.InterrupcionesFechas.Add(fechaInicioInterrupcion, fechaFinInterrupcion);    
            }
        }

        /// <summary>
        /// Moves a date off non-working days in half-day steps, forward for a start and backward
        /// for an end. Example with weekends off: a start on Saturday at 00:00 steps through
        /// Saturday 12:00, Sunday 00:00 and Sunday 12:00 to Monday 00:00. An end on Sunday at 23:00
        /// steps back to Friday at 23:00.
        /// </summary>
        public DateTime EstableceFechaEnDiaLaboral(DateTime fecha, TipoFecha tipoFecha)
        {
            if (tipoCorrimientoFechas == TipoCorrimientoFechas.SinCorrimiento) return fecha;
            var horasEnElDiaCalendario = this.calendario.ObtenerHorasLaborablesPorDia(fecha);
            while (horasEnElDiaCalendario.TotalHours <= 0)
            {
                fecha = tipoFecha == TipoFecha.FechaInicio ? fecha.AddDays(.5) : fecha.AddDays(-.5);
                horasEnElDiaCalendario = this.calendario.ObtenerHorasLaborablesPorDia(fecha);
            }
            return fecha;
        }

        /// <summary>
        /// First guesses an end of start + (days − 1) at 23:00, then adds whole days until
        /// ObtieneDiasTrabajables reports at least the requested count. Example with weekends off:
        /// 5 days from a Wednesday start first reaches Sunday 23:00, which counts 3 days, and then
        /// extends through Monday to Tuesday at 23:00.
        /// </summary>
        private DateTime EstableceFechaFinSegunDiasTrabajables(TProgramable renglon, double dias)
        {
            var fechaFin = renglon.FechaInicio.AddDays(dias - 1);
            fechaFin = fechaFin.AddHours(23);
            var diasTrabajables = fechasProgramaService.ObtieneDiasTrabajables(renglon.FechaInicio, fechaFin);
            while (diasTrabajables < (decimal)dias)
            {
                fechaFin = fechaFin.AddDays(1);
                diasTrabajables = fechasProgramaService.ObtieneDiasTrabajables(renglon.FechaInicio, fechaFin);
            }
            return fechaFin;
        }
    }
}
