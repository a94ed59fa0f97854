using Castle.MicroKernel;
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons.Localization;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Jalrerex.Container;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Services.ProgramaDeObra;

namespace Opus.BusinessDomain.ProgramaDeObra
{
    /// <summary>
    /// Representa una agrupacion de renglones
    /// Esta se encuentran en la parte principal de la pantalla 
    /// </summary>
    public class Actividad : IDomainObject
    {
        #region Atributos
        /// <summary>
        /// These backing fields hold values only while no budget line is attached; once
        /// RenglonPresupuesto is set, the text, quantity and price properties read from and write
        /// through to it.
        /// </summary>
        private string claveDeRenglon;
        private string clave;
        private string descripcion;
        private decimal precioUnitario;
        private decimal cantidad;
        private decimal total;
        private decimal cantidadProgramada;
        private decimal cantidadProgramadaAnterior;
        private DateTime fechaInicio;
        private DateTime fechaInicioOriginal;
        private DateTime fechaFin;
        private double esfuerzo;
        private IDictionary<double, double> interrupciones = new Dictionary<double, double>();
        private IDictionary<DateTime, decimal> cantidades = new Dictionary<DateTime, decimal>();
        private IDictionary<DateTime, decimal> distribucionSemanal = new Dictionary<DateTime, decimal>();
        private IDictionary<DateTime, decimal> distribucionQuincenal = new Dictionary<DateTime, decimal>();
        private IDictionary<DateTime, decimal> distribucionMensual = new Dictionary<DateTime, decimal>();
        private IDictionary<DateTime, DateTime> interrupcionesFechas = new Dictionary<DateTime, DateTime>(); 
        #endregion

        /// <summary>
        /// A fresh GUID is assigned before the entity is persisted, so Identifier is never null
        /// even when Oid is still zero.
        /// </summary>
        public Actividad() { Identifier = Guid.NewGuid().ToString(); }

        #region Propiedades  

        /// <summary>
        /// Permite obtener el identificador persistente de la entidad  
        /// </summary>
        public virtual int Oid { get; set; }

        /// <summary>
        /// Permite obtener la versión de la entidad  
        /// </summary>
        public virtual int Version { get; protected set; }

        /// <summary>
        /// Obtiene el identificador
        /// </summary>
        public virtual string Identifier { get; protected set; }
        /// <summary>
        /// Permite obtener o establecer la clave de renglón
        /// </summary>
        public virtual string ClaveDeRenglon
        {
            get
            {
                if (RenglonPresupuesto != null)
                    return RenglonPresupuesto.ClaveDeRenglon;
                return claveDeRenglon;
            }
            set
            {
                // Writing goes to both places, so the local copy stays current if the budget line
                // is later detached.
                if (RenglonPresupuesto != null)
                    RenglonPresupuesto.ClaveDeRenglon = value;
                claveDeRenglon = value;
            }
        }
        /// <summary>
        /// Permite obtener o establecer clave.
        /// </summary>
        public virtual string Clave
        {
            get
            {
                if (RenglonPresupuesto != null)
                    return RenglonPresupuesto.Clave;
                return clave;
            }
            set
            {
                if (RenglonPresupuesto != null)
                    RenglonPresupuesto.Clave = value;
                clave = value;
            }
        }
        /// <summary>
        /// Permite obtener o establecer la descripcion.
        /// </summary>
        public virtual string Descripcion
        {
            get
            {
                if (RenglonPresupuesto != null)
                    return RenglonPresupuesto.Descripcion;
                return descripcion;
            }
            set
            {
                if (RenglonPresupuesto != null)
                    RenglonPresupuesto.Descripcion = value;
                descripcion = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la actividad padre
        /// </summary>
        public virtual Actividad ActividadPadre { get; set; }

        /// <summary>
        /// Obtiene el identificador del renglón padre
        /// </summary>
        public virtual int ActividadPadreOid
        {
            get
            {
                // Assumes the budget line always has a parent line; a root line with a null
                // RenglonPadre would throw here.
                if (RenglonPresupuesto != null)
                    return RenglonPresupuesto.RenglonPadre.Oid;
                return 0;
            }

        }


        /// <summary>
        /// Obtiene o establece el renglón de presupuesto
        /// </summary>
        public virtual RenglonDePresupuesto RenglonPresupuesto { get; set; }

        /// <summary>
        /// Obtiene o establece el proyecto de propuesta padre
        /// </summary>
        public virtual Opus.BusinessDomain.Propuesta.ProyectoPropuesta ProyectoPropuestaPadre { get; set; }

        /// <summary>
        /// Permite obtener o establecer el nivel del renglon en el presupuesto
        /// </summary>
        public virtual int Nivel
        {
            get
            {
                if (RenglonPresupuesto != null) return RenglonPresupuesto.Nivel;
                return 0;
            }
            // Without a budget line the level is not stored anywhere, and the getter keeps
            // returning 0.
            set
            {
                if (RenglonPresupuesto != null) RenglonPresupuesto.Nivel = value;
            }
        }
        /// <summary>
        /// Obtiene o establece la cantidad programada por dia
        /// </summary>
        public virtual IDictionary<DateTime, decimal> CantidadesPorDia
        {
            get { return cantidades; }
            set { cantidades = value; }
        }

        /// <summary>
        /// Obtiene o establece la distribución semanal
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionSemanal
        {
            get { return distribucionSemanal; }
            set { distribucionSemanal = value; }
        }
        /// <summary>
        /// Obtiene o establece la distribución quincenal
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionQuincenal
        {
            get { return distribucionQuincenal; }
            set { distribucionQuincenal = value; }
        }
        /// <summary>
        /// Obtiene o establece la distribución mensual
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionMensual
        {
            get { return distribucionMensual; }
            set { distribucionMensual = value; }
        }

        /// <summary>
        /// Obtiene o establece las interrupciones
        /// </summary>
        public virtual IDictionary<double, double> Interrupciones
        {
            get { return interrupciones; }
            set { interrupciones = value; }
        }

        /// <summary>
        /// Obtiene o establece las interrupciones fechas
        /// </summary>
        public virtual IDictionary<DateTime, DateTime> InterrupcionesFechas
        {
            get { return interrupcionesFechas; }
            set { interrupcionesFechas = value; }
        }

        /// <summary>
        /// Obtiene o establece la cantidad
        /// </summary>
        public virtual decimal Cantidad
        {
            get
            {
                if (RenglonPresupuesto != null)
                    return RenglonPresupuesto.Cantidad;
                return cantidad;
            }
            set
            {
                // The budget line keeps its quantity as an expression, so the decimal is passed as
                // text; ToString uses the current culture's decimal separator.
                if (RenglonPresupuesto != null)
                    RenglonPresupuesto.EstablecerExpresionCantidad(value.ToString());
                cantidad = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad programado
        /// </summary>
        public virtual decimal CantidadProgramada
        {
            get { return cantidadProgramada; }
            // Setting the programmed quantity also recomputes Remanente and Total. Example:
            // Cantidad 100, value 40, price 2.5 gives Remanente 60 and Total 100.
            set
            {
                cantidadProgramada = value;
                Remanente = Cantidad - value;
                // This uses PrecioUnitario, so a price read from the budget line is used when one
                // is attached.
                total = cantidadProgramada * PrecioUnitario;
            }
        }

        /// <summary>
        /// Obtiene o establece el remanente
        /// </summary>
        public virtual decimal Remanente { get; set; }

        /// <summary>
        /// Obtiene o establece el precio unitario
        /// </summary>
        public virtual decimal PrecioUnitario
        {
            get
            {
                if (RenglonPresupuesto != null)
                    return RenglonPresupuesto.PrecioUnitario;
                return precioUnitario;
            }
            set
            {
                if (RenglonPresupuesto != null)
                    RenglonPresupuesto.PrecioUnitario = value;
                precioUnitario = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el total
        /// </summary>
        public virtual decimal Total
        {
            get { return total; }
            set { total = value; }
        }

        /// <summary>
        /// Obtiene o establece la fecha inicio
        /// </summary>
        public virtual DateTime FechaInicio
        {
            get { return fechaInicio; }
            set { fechaInicio = value; }
        }

        /// <summary>
        /// Obtiene o establece la fecha inicio original
        /// </summary>
        public virtual DateTime FechaInicioOriginal
        {
            get { return fechaInicioOriginal; }
            set { fechaInicioOriginal = value; }
        }

        /// <summary>
        /// Determina cuando las cantidades asignadas ya fueron distribuidas
        /// </summary>
        public virtual bool CantidadesDistribuidas { get; set; }

        /// <summary>
        /// Obtiene o establece la fecha fin
        /// </summary>
        public virtual DateTime FechaFin
        {
            get { return fechaFin; }
            set { fechaFin = value; }
        }

        /// <summary>
        /// Determina si esta actividad fue programada
        /// </summary>
        public virtual bool EstaProgramada { get; set; }

        /// <summary>
        /// Determina si la actividad puede seguir un programa de trabajo que se base en las unidades ejecutoras
        /// </summary>
        public virtual bool ProgramaSegunRendimiento { get; set; }

        /// <summary>
        /// Obtiene o establece las unidades ejecutoras
        /// </summary>
        public virtual decimal UEjecutoras { get; set; }

        /// <summary>
        /// Obtiene o establece el esfuerzo en horas calculado
        /// </summary>
        public virtual double Esfuerzo
        {
            get { return esfuerzo; }
            set { esfuerzo = value; }
        }

        /// <summary>
        /// Determina el tipo de renglon de origen
        /// </summary>
        public virtual TipoDeRenglonPresupuesto Tipo { get; set; }

        /// <summary>
        /// Obtiene o establece un string que guarda los vinculos de secuencia de ejección
        /// </summary>
        public virtual string Vinculos { get; set; }

        /// <summary>
        /// Obtiene o establece la cantidad programada anterior que fue programada
        /// </summary>
        public virtual decimal CantidadProgramadaAnterior
        {
            get { return cantidadProgramadaAnterior; }
            set { cantidadProgramadaAnterior = value; }
        }

        /// <summary>
        /// Obtiene o establece los dias calendario que son necesarios para la duración de la actividad
        /// </summary>
        public virtual decimal DiasCalendario { get; set; }

        /// <summary>
        /// Obtiene o establece los dias trabajables necesarios para la duración de la actividad
        /// </summary>
        public virtual decimal DiasTrabajables { get; set; } 

        #endregion

        #region Métodos


        #region Calculo de duración

        /// <summary>
        /// Calcula la duración de la actividad considerando las interrupciones
        /// </summary>
        public virtual double ObtenerDuracion(string sessionId)
        {
            // Working hours are summed per calendar day from start through end inclusive, and the
            // interruption hours are then subtracted.
            var calendario = ObtenerCalendario(sessionId);
            var dayInicio = fechaInicio;
            var span = TimeSpan.Zero;
            // The comparison includes the time of day, so the final day counts only if fechaFin is
            // not earlier in the day than fechaInicio.
            while (dayInicio <= fechaFin)
            {
                var tiempo = calendario.ObtenerHorasLaborablesPorDia(dayInicio);
                span = span.Add(tiempo);
                dayInicio = dayInicio.AddDays(1);
            }

            var spanInt = ObtenerTotalInterrupciones();
            // The result can be zero or negative when interruptions reach or exceed the working
            // time.
            return (span - spanInt).TotalHours;
        } 
        #endregion

        /// <summary>
        /// Redistribuye las cantidades conforme los cambios.
        /// </summary>
        /// <param name="sessionId"> </param>
        public virtual void RedistribuirCantidades(string sessionId)
        {
            // Grouping lines hold no quantities of their own, so they are never distributed.
            if (Tipo == TipoDeRenglonPresupuesto.Agrupador) return;

            GenerarDistribucionDiaria(sessionId);

            // After the first distribution, the existing daily shape is rescaled to the new total.
            // Example: days 10 and 30 with a new total of 80 become 20 and 60.
            if (cantidadProgramadaAnterior != decimal.Zero)
            {
                // If every existing daily amount is zero, this total is zero and the amounts are
                // left as they are.
                var totalActual = CantidadesPorDia.Sum(s => s.Value);
                for (var i = 0; totalActual != decimal.Zero && i < CantidadesPorDia.Count; i++)
                {
                    // ElementAt is used so keys are read by position while values are overwritten;
                    // changing a value during a foreach would invalidate the enumerator.
                    var key = CantidadesPorDia.ElementAt(i).Key;
                    CantidadesPorDia[key] = (CantidadesPorDia[key] / totalActual) * cantidadProgramada;
                }
            }

            // Recording the total that was just distributed makes the next call rescale instead of
            // rebuilding evenly.
            cantidadProgramadaAnterior = cantidadProgramada;
        }

        /// <summary>
        /// Eliminar la distribución
        /// </summary>
        public virtual void ResetDistribucion()
        {
            // Zeroing the previous quantity forces the next redistribution to rebuild an even
            // spread.
            cantidadProgramadaAnterior = 0;
            CantidadesPorDia.Clear();
        }

        #region Actualiza cantidades a nivel actividad
        /// <summary>
        /// Obtiene la lista de actividades predecesoras de la actividad actual
        /// </summary>
        /// <returns>Colección de pedecesoras</returns>
        public virtual IList<Actividad> ObtenerActividadesPredecesoras(string sessionId)
        {
            var parameters = new Arguments { { "sessionId", sessionId } };
            return IocContainer.Instance.GetContainer().Resolve<IProgramaDeObraRepository>(parameters).ObtenerActividadesPredecesoras(this);
        }

        /// <summary>
        /// Obtiene la lista de actividades sucesoras de la actividad actual
        /// </summary>
        /// <returns>Colección de sucesoras</returns>
        public virtual IList<Actividad> ObtenerActividadesSucesoras(string sessionId)
        {
            var parameters = new Arguments { { "sessionId", sessionId } };
            return IocContainer.Instance.GetContainer().Resolve<IProgramaDeObraRepository>(parameters).ObtenerActividadesSucesoras(this);
        }


        /// <summary>
        /// Obtiene colección de actividades hijo
        /// </summary>
        /// <param name="sessionId">Identificador de la sesión</param>
        /// <returns></returns>
        public virtual IList<Actividad> ObtenerActividadesHijo(string sessionId)
        {
            var parameters = new Arguments { { "sessionId", sessionId } };
            return IocContainer.Instance.GetContainer().Resolve<IProgramaDeObraRepository>(parameters).ObtenerActividadesHijos(this);
        }
        #endregion

        /// <summary>
        /// Obtiene el total de interrupciones registradas al actividad
        /// </summary>
        private TimeSpan ObtenerTotalInterrupciones()
        {
            double horasInt = 0;
            foreach (KeyValuePair<double, double> pair in interrupciones)
            {
                horasInt += pair.Value;
            }
            // Only whole hours are kept: 2.7 interruption hours become 2, and any cast overflow
            // occurs before the TimeSpan is built.
            return new TimeSpan((int)horasInt, 0, 0);
        }

        /// <summary>
        /// Crea la distribucion diaria y la guarda en un diccionario Fecha-Cantidad
        /// </summary>
        /// <param name="sessionId">Identificador de la sessión</param>
        private void GenerarDistribucionDiaria(string sessionId)
        {
            // Calendar days are counted inclusively: from the 1st to the 3rd is 3 days.
            var numeroDias = (fechaFin.Date - fechaInicio.Date).Days + 1;
            // An activity that ends before it starts gets no daily amounts, and its weekly,
            // fortnightly and monthly totals are not regenerated.
            if (numeroDias < 1) return;
            var diaInicio = fechaInicio;
            // An even spread is rebuilt when nothing exists, when the days no longer match
            // the dates, or when no earlier total was recorded; otherwise the existing shape is
            // kept for rescaling.
            if (CantidadesPorDia.Count == 0 || CantidadesPorDia.Count != numeroDias || cantidadProgramadaAnterior == 0
                || !CantidadesPorDia.ContainsKey(fechaInicio.Date) || !CantidadesPorDia.ContainsKey(fechaFin.Date))
                DistribuirCantidadUniformemente(sessionId, numeroDias, diaInicio);
            CompletaDistribuciones();
        }

        /// <summary>
        /// Metodo que se encarga de la busqueda de la logica de la distribucion uniforme de las cantidades
        /// contra los dias laborales definidos
        /// </summary>
        /// <param name="sessionId">Identificador de la sessión</param>
        /// <param name="numeroDias">Numero de días</param>
        /// <param name="diaInicio">Dia de incio de la agrupación o actividad</param>
        private void DistribuirCantidadUniformemente(string sessionId, int numeroDias, DateTime diaInicio)
        {
            if (numeroDias <= 0) return;
            var duracion = ObtenerDuracion(sessionId);
            // This is the quantity per working hour, not a price. Example: 80 units over 40 net
            // hours is 2 per hour, so an 8-hour day gets 16.
            var precioXHora = new decimal();
            // With zero duration the rate stays 0, so every day receives 0.
            if (duracion != 0)
                precioXHora = cantidadProgramada / (decimal)duracion;
            var calendario = ObtenerCalendario(sessionId);
            CantidadesPorDia.Clear();
            var rangos = CrearRangosInterrupciones();
            for (; diaInicio.Date <= fechaFin.Date; diaInicio = diaInicio.AddDays(1))
            {
                var bandera = false;
                // A day inside any interruption range gets no working hours and therefore a
                // quantity of 0.
                foreach (var n in rangos)
                {
                    bandera |= Calendario.FechaEstaEnRango(n, diaInicio);
                }
                var tiempoSegundos = new TimeSpan();
                if (!bandera)
                    tiempoSegundos = calendario.ObtenerHorasLaborablesPorDia(diaInicio);
                var cantidadTotal = (decimal)tiempoSegundos.TotalHours * precioXHora;
                // Days are keyed by Date only; later grouping relies on these keys being added in
                // ascending order.
                CantidadesPorDia.Add(diaInicio.Date, cantidadTotal);
            }
        }

        /// <summary>
        /// Crea los rangos de fechas de las interrupciones
        /// </summary>
        private List<RangoDeFechas> CrearRangosInterrupciones()
        {
            var ret = new List<RangoDeFechas>();
            foreach (var d in interrupcionesFechas)
            {
                ret.Add(new RangoDeFechas { FechaInicio = d.Key, FechaFin = d.Value });
            }
            return ret;
        }

        /// <summary>
        /// Crea un nuevo calendario de trabajo
        /// </summary>
        /// <param name="sessionId">El identificador de la sesión</param>
        /// <returns>Calendario de trabajo</returns>
        private Calendario ObtenerCalendario(string sessionId)
        {
            // A new calendar is created on every call, so one distribution builds at least two
            // calendars.
            return IocContainer.Instance.GetContainer().Resolve<ICalendarioContainer>().CrearCalendario(sessionId);
        }

        /// <summary>
        /// Calcula las distribución de las cantidades por dia, semana, quincena y mes del renglon actual
        /// </summary>
        private void CompletaDistribuciones()
        {
            // Each grouping rebuilds its dictionary from the daily amounts and does not depend on
            // the others, so they can run in any order.
            GeneraDistribucionMensual();
            GeneraDistribucionQuincenal();
            GeneraDistribucionSemanal();
        }

        /// <summary>
        /// Calcula la distribución mensual de las cantidades del renglon actual
        /// </summary>
        private void GeneraDistribucionMensual()
        {
            DistribucionMensual = new Dictionary<DateTime, decimal>();
            if (CantidadesPorDia.Count == 0) return;

            var month = -1;
            var year = -1;
            var total = new decimal();
            var ultimaFecha = DateTime.MinValue;
            // Consecutive days are grouped by month; the key is the first day of the month, and
            // the last open group is added after the loop.
            foreach (var c in CantidadesPorDia)
            {
                ultimaFecha = c.Key;
                if (month == -1) month = ultimaFecha.Month;
                if (year == -1) year = ultimaFecha.Year;
                // Only the month is compared, so a gap of exactly twelve months would merge the
                // same month of different years.
                if (ultimaFecha.Month != month)
                {
                    DistribucionMensual.Add(new DateTime(year, month, 1), total);
                    month = ultimaFecha.Month;
                    year = ultimaFecha.Year;
                    total = new decimal();
                }
                total += c.Value;
            }
            DistribucionMensual.Add(new DateTime(ultimaFecha.Year, ultimaFecha.Month, 1), total);
        }

        /// <summary>
        /// Calcula la distribución quincenal de las cantidades del renglon actual
        /// </summary>
        private void GeneraDistribucionQuincenal()
        {
            DistribucionQuincenal = new Dictionary<DateTime, decimal>();
            if (CantidadesPorDia.Count == 0) return;

            var quincenaAct = DateTime.MinValue;
            var quincenaFin = DateTime.MinValue;
            var total = new decimal();
            var ultimFecha = quincenaFin;
            foreach (var c in CantidadesPorDia)
            {
                // Days that map to the same fortnight start are accumulated until the mapped date
                // changes.
                ultimFecha = ServicioFechas.ObtenerQuincena(c.Key);
                if (quincenaAct == DateTime.MinValue) quincenaAct = ultimFecha;
                if (ultimFecha != quincenaAct)
                {
                    DistribucionQuincenal.Add(quincenaAct, total);
                    quincenaAct = ultimFecha;
                    total = new decimal();
                }
                total += c.Value;
            }
            // The last group is stored under ultimFecha, which equals quincenaAct once the loop
            // has ended.
            DistribucionQuincenal.Add(ultimFecha, total);
        }

        /// <summary>
        /// Calcula la distribución semanal de las cantidades del renglon actual
        /// </summary>
        private void GeneraDistribucionSemanal()
        {
            DistribucionSemanal = new Dictionary<DateTime, decimal>();
            if (CantidadesPorDia.Count == 0) return;

            var semanaAct = DateTime.MinValue;
            var semanaFin = DateTime.MinValue;
            var total = new decimal();
            var ultimFecha = semanaFin;
            foreach (var c in CantidadesPorDia)
            {
                // The weekly grouping works like the fortnightly one, with keys taken from
                // ServicioFechas.ObtenerSemana.
                ultimFecha = ServicioFechas.ObtenerSemana(c.Key);
                if (semanaAct == DateTime.MinValue) semanaAct = ultimFecha;
                if (ultimFecha != semanaAct)
                {
                    DistribucionSemanal.Add(semanaAct, total);
                    semanaAct = ultimFecha;
                    total = new decimal();
                }
                total += c.Value;
            }
            DistribucionSemanal.Add(ultimFecha, total);
        } 
        #endregion
    }
}
