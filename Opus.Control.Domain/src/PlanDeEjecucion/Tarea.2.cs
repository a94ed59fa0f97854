namespace Opus.Control.Domain.PlanDeEjecucion
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using Jalrerex.Commons.Data.Atributos;
    using Jalrerex.Commons.Data.Extensions;
    using Jalrerex.Commons.Extensions;
    using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
    using JalreRex.Domain;
    using JalreRex.Commons.Data.Programacion;
    using EDC = Opus.Control.Domain.EstructuraDeCostos;
    using Opus.Control.Domain.Comunes;
    using Opus.Control.Domain.Recursos;
    using Opus.Control.Domain.BaseDeObra;
    using Opus.Control.Domain.EstructuraDelProyecto;

    /// <summary>
    /// Nodo de un conjunto de Conceptos.
    /// Es la forma en como se presenta un conjunto de Conceptos en la programacion de obra.
    /// Al final los Conceptos son los que definen los contenidos de la Sabana Programa.
    /// </summary>
    public class Tarea : EntidadDesglosable, ITreeEntity, IEntityDTO, ICosto, IWBSReportableEntity
	{
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual DateTime Actualizacion { get; set; }
        /// <summary>
        /// Inicio calculado por Jalrerex.Control.ThreeWindows para tener al menos un mes de abrtura.
        /// Campo sin uso
        /// </summary>
        public virtual DateTime InicioPlaneado { get; set; }
        /// <summary>
        /// Terminacion calculada por Jalrerex.Control.ThreeWindows para tener al menos un mes de cobertura.
        /// Campo sin uso
        /// </summary>
        public virtual DateTime TerminoPlaneado { get; set; }
        public virtual decimal DuracionPlaneada { get; set; }
        public virtual DateTime InicioReal { get; set; }
        public virtual DateTime TerminoReal { get; set; }
        public virtual decimal DuracionReal { get; set; }
       
        public virtual string ClaveUnidad { get; set; }
        public virtual UnidadMedida UnidadMedida { get; set; }
        public virtual decimal CantidadPresupuestada { get; set; }
        public virtual decimal CantidadExtraordinaria { get; set; }
        /// <summary>
        /// Si es agrupador contiene la suma de cantidades de sus componentes
        /// </summary>
        public virtual decimal Cantidad { get; protected set; }
        public virtual string Comentarios { get; set; }
        /// <summary>
        /// Campo calculado de utilidad en Busqueda
        /// </summary>
        public virtual decimal CostoBaseOferta { get; set; }
        public virtual decimal CostoPlaneacion { get; set; }
        public virtual decimal PrecioOferta { get; set; }
        public virtual decimal Total { get; set; }
        public virtual decimal TotalPrecioUnitario { get; set; }
        public virtual decimal TotalCostoDirecto { get; set; }

        /// <summary>
        /// familia del concepto 1
        /// </summary>
        public virtual Familia Familia { get; set; }

        /// <summary>
        /// familia del concepto 2
        /// </summary>
        public virtual Familia SubFamilia { get; set; }

        public virtual decimal SalarioBase { get; set; }
        /// <summary>
        /// Cuenta de Estructura de Costos que se utiliza en Avance en Modelo de Costo
        /// </summary>
        public virtual EDC.CuentaEDC CuentaEdc { get; set; }
        public virtual int CuentaEDCId { get; set; }
        public virtual string FullKeyEDC { get; set; }
        public virtual string ResponsableEDO { get; set; }
        public virtual string DescripcionEDC { get; set; }
        public virtual decimal SalarioReal { get; set; }
        /// <summary>
        /// Esta propiedad no se usa actualmente
        /// Indica si el renglon es indivisible; osea que no puede ser 
        /// descompuesto ni su cantidad dividida (no aplica para el Avance Fisico)
        /// NO ELIMINAR porque se sigue cargando su valor en 'CreatePorService'
        /// </summary>
        public virtual bool Indivisible { get; set; }
        public virtual decimal Peso { get; set; }
        /// <summary>
        /// Clave del usuario que creó el registro
        /// </summary>
        public virtual string ClaveUsuario { get; set; }
        public virtual decimal Remanente { get; set; }
        public virtual bool EstaProgramada { get; set; }
        /// <summary>
        /// Indica si este renglon ya tiene cantidades asignadas en algún momento en el tiempo
        /// </summary>
        public virtual bool CantidadesDistribuidas { get; set; }
        /// <summary>
        /// Indica los días calendario de programación de la obra
        /// </summary>
        public virtual decimal DiasCalendario { get; set; }
        public virtual decimal DiasTrabajables { get; set; }
        /// <summary>
        /// vinculos entre predecesoras y sucesoras
        /// </summary>
        public virtual string Vinculos { get; set; }
        public virtual decimal CantidadProgramada { get; set; }
        public virtual decimal CantidadProgramadaAnterior { get; set; }
        public virtual decimal TotalProgramado { get; set; }
        public virtual DateTime InicioRealOriginal { get; set; }
        /// <summary>
        /// Distribucion de la Cantidad del Concepto en la Programación por Dia.
        /// - La Suma de la Distribución Diaria debe ser igual a la Cantidad Total del Concepto!!
        /// - Las Distribucion Mensual, Quincenal y Semanal son derivadas de la incorporación
        /// de esta distribución Diaria. Al hacer o modificar la distribución Diaria es necesario
        /// inicializar las demás distribuciones
        /// </summary>
        public virtual IDictionary<DateTime, decimal> CantidadesPorDia
        {
            get;
            set;
        }
        /// <summary>
        /// Distribucion de la Cantidad del Concepto en la Programación por Semana.
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionSemanal { get; set; }
        /// <summary>
        /// Distribucion de la Cantidad del Concepto en la Programación por Quincena.
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionQuincenal { get; set; }
        /// <summary>
        /// Distribucion de la Cantidad del Concepto en la Programación por Mes.
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionMensual { get; set; }

        /// <summary>
        /// Para calculos de abert por estimacion para no afectar propiedades que pueden ser utilizadas
        /// </summary>
        public virtual IDictionary<double, double> Interrupciones
        {
            get;set;
        }

        /// <summary>
        /// Interrupciones por rangos de fechas
        /// </summary>
        public virtual IDictionary<DateTime, DateTime> InterrupcionesFechas
        {
            get; set;
        }

        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual Brush TaskBrush { get; set; }
		/// <summary>
	    /// Solo usado para localizarlo mas facilmente en el QueryOver!
		/// </summary>
		public virtual IList<TareaConcepto> Conceptos { get; set; }
        /// <summary>
        /// Tipo de renglón para multidescompsicion
        /// </summary>
        virtual public string TipoDeRenglon { get; }
        /// <summary>
        /// Para que no genere bajo rendimiento en la estimacion al momento de comunicar la avance
        /// de la estimacion
        /// </summary>
        public virtual TipoCalculoRendimiento TipoRendimiento { get; set; }
        public virtual EstatusContratos EstatusContratos { get; set; }
        public virtual EstatusContratoFleteTrabajoEquipo EstatusContratosFletes { get; set; }
        public virtual EstatusContratoFleteTrabajoEquipo EstatusContratosTrabajos { get; set; }
        public virtual EstatusContratoFleteTrabajoEquipo EstatusContratosEquipos { get; set; }
        public virtual decimal CostoContratado { get; set; }
        public virtual decimal CantidadContratada { get; set; }
        public virtual decimal MontoContratado { get; set; }
        public virtual decimal RemanentePorContratar { get; protected set; }
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual bool SincronizarFechasRendimiento { get; set; }
        
        public virtual TipoPronosticoContrato TipoPronosticoContrato { get; set; }
        public virtual Confiabilidad Confiabilidad { get; set; }
        public virtual int IdOferta { get; set; }
        public virtual int IdPadreOferta { get; set; }
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual TipoPrecioAvanceSinContrato TipoPrecioAvanceSinContrato { get; set; }
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual bool SalidasBodegaCompletadas { get; set; }
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual bool BloquearCosto { get; set; }
        /// <summary>
        /// The root is a level-1 group with no parent (PadreId 0). Tree operations rely on it being
        /// the single node whose Padre is null.
        /// </summary>
        public static Tarea CreateRootNode()
        {
            Tarea owner;

            owner = new Tarea();

            owner.Nivel = 1;
            owner.Indice = 1;
            owner.Tipo = TipoRenglon.Agrupador;
            owner.Descripcion = "<Raiz>";
            owner.Clave = "<Raiz>";
            owner.ClaveUnidad = string.Empty;
            owner.Cantidad = 0;
            owner.CostoPlaneacion = 0;
            owner.PadreId = 0;
            owner.Padre = null;
            return owner;
        }

        /// <summary>
		/// Asigna un Concepto a esta Tarea del Plan de Ejecucion
		/// </summary>
		public virtual TareaConcepto AsignarConcepto(Concepto concepto)
		{
			TareaConcepto dto = null;

			dto = new TareaConcepto();

			dto.ConceptoId = concepto.Id;

			dto.ClaveUniversal = concepto.ClaveUniversal;

			dto.Prefijo = concepto.Prefijo;

			dto.ClaveBase = concepto.ClaveBase;

			dto.Descripcion = concepto.Descripcion;

			dto.ClaveUnidadPC = concepto.UnidadDeMedida.Clave;

			dto.CantidadPC = concepto.Cantidad;

			this.Conceptos.Add(dto);

			return dto;
		}
        /// <summary>
        /// De momento no Actualiza Remanente.
        /// Solo puede actualizar la cantidad de un Concepto que NO se contrato!
        /// </summary>
        public virtual TareaConcepto ActualizarCantidadTareaConcepto(Concepto concepto, decimal nuevaCantidad)
        {
            TareaConcepto dto = this.Conceptos.FirstOrDefault(comp => comp.ConceptoId == concepto.Id);

            if (dto != null)
            {
                dto.CantidadPC = nuevaCantidad;

                return dto;
            }

            dto = new TareaConcepto();

            dto.ConceptoId = concepto.Id;

            dto.ClaveUniversal = concepto.ClaveUniversal;

            dto.Prefijo = concepto.Prefijo;

            dto.ClaveBase = concepto.ClaveBase;

            dto.Descripcion = concepto.Descripcion;

            dto.ClaveUnidadPC = concepto.UnidadDeMedida.Clave;

            dto.CantidadPC = nuevaCantidad;

            this.Conceptos.Add(dto);

            return dto;
        }
		virtual public void InicializaDistribuciones()
		{
            // A null daily distribution leaves every derived distribution and date untouched. This
            // differs from an empty one, which clears them.
            if (CantidadesPorDia == null)
			{
				return;
			}

            // An empty daily distribution resets the derived dictionaries and the total but keeps
            // InicioReal and TerminoReal as they were. DistribucionDiaria is the same object as
            // CantidadesPorDia, so clearing it here clears an already empty dictionary. The
            // weekly, monthly and fortnightly dictionaries must be non-null at this point or Clear
            // throws.
            if (CantidadesPorDia.Count == 0)
			{
                DistribucionesEditadas = false;
                DistribucionDiaria.Clear();
                DistribucionSemanal.Clear();
                DistribucionMensual.Clear();
                DistribucionQuincenal.Clear();

                TotalProgramado = 0;

                return;
			}
            // Snaps InicioReal back to the Monday-style week start of the first scheduled day, so
            // the real start always falls on a week boundary even when the first quantity is
            // mid-week. This assumes the dictionary enumerates in date order; with an unsorted
            // dictionary First() is not the earliest date.
            if (InicioReal != CantidadesPorDia.First().Key.WeekBegin())
			{
				InicioReal = CantidadesPorDia.First().Key.WeekBegin();
			}

            // The real end is stretched to the end of the week holding the last scheduled day, so
            // the duration below covers whole weeks. Like the start, this depends on Last() being
            // the latest date in enumeration order.
            TerminoReal = CantidadesPorDia.Last().Key.WeekEnd();

            //Inicia el inicioreal original (q se usa para el pct avanzado)
            if (this.InicioRealOriginal == default(DateTime))
            {
                this.InicioRealOriginal = this.InicioReal;
            }

            // Duration is whole days between the week-aligned start and end. For example, a start
            // of Monday the 1st and an end of Sunday the 14th give 13, not 14, because
            // TimeSpan.Days counts the gap rather than both ends inclusive.
            if (this.DuracionReal != (this.TerminoReal - this.InicioReal).Days)
            {
                this.DuracionReal = (this.TerminoReal - this.InicioReal).Days;
            }

            // The planned duration is recomputed from the planned dates on every call, even though
            // those dates are not touched here. If both planned dates are still default(DateTime)
            // the result is 0.
            if (this.DuracionPlaneada != (this.TerminoPlaneado - this.InicioPlaneado).Days)
            {
                this.DuracionPlaneada = (this.TerminoPlaneado - this.InicioPlaneado).Days;
            }

            // TotalProgramado must equal the daily sum. Per the rule on CantidadesPorDia, this
            // total should match the task quantity; nothing here enforces that.
            TotalProgramado = CantidadesPorDia.Sum(d => d.Value);

            // Weekly, fortnightly and monthly totals are rebuilt only after the dates and total
            // above are set. Any change to CantidadesPorDia needs this method called again, or the
            // derived distributions go stale.
            CompletaDistribuciones();
            return;
		}
        public virtual int Nivel { get; set; }
        public virtual int LeftIndex { get; set; }
        public virtual int RightIndex { get; set; }
        public virtual int Indice { get; set; }
        public virtual TipoRenglon Tipo { get; set; }
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual ITreeEntity Padre
        {
            get
            {
                return Owner;
            }
            set
            {
                // The cast throws InvalidCastException if a non-Tarea tree entity is assigned. A
                // null value passes through and clears Owner.
                Owner = (Tarea) value;
            }
        }
        public virtual int PadreId { get; set; }

        /// <summary>
        /// Estándar para poder hacer operaciones contra el árbol
        /// </summary>
        public virtual string WorkBreakdownStructure { get; set; }

        /// <summary>
        /// Campo Auxiliar Temporal que se usa al momento de ajustar los precios unitarios
        /// apartir del presupuesto de Contratista
        /// </summary>
        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion { get; set; }
        /// <summary>
        /// Campo Auxiliar Temporal que se usa al momento de ajustar los precios unitarios
        /// a partir del presupuesto de Contratista
        /// </summary>
        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion2 { get; set; }
        /// <summary>
        /// Campo Auxiliar Temporal que se usa al momento de ajustar los precios unitarios
        /// apartir del presupuesto de Contratista
        /// </summary>
        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion3 { get; set; }
        private void CompletaDistribuciones()
		{
            // The order among these three does not matter, since each one reads only
            // CantidadesPorDia and clears its own dictionary first.
            GeneraDistribucionSemanal();
            GeneraDistribucionQuincenal();
            GeneraDistribucionMensual();
		}
        private void GeneraDistribucionMensual()
		{
            DistribucionMensual.Clear();
            foreach (KeyValuePair<DateTime, decimal> item in CantidadesPorDia)
			{
				DateTime monthDate;
				
				// Every day of a month is keyed to the 15th of that month. For example, 3 March
				// and 28 March both add into the key 15 March, so consumers must look up monthly
				// totals by the mid-month date.
				monthDate = new DateTime(item.Key.Year, item.Key.Month, 15);

				if (DistribucionMensual.ContainsKey(monthDate))
				{
					DistribucionMensual[monthDate] += item.Value;
				}
				else
				{
					DistribucionMensual.Add(monthDate, item.Value);
				}
			}
		}
        private void GeneraDistribucionQuincenal()
		{
            // limpiar la lista
            DistribucionQuincenal.Clear();
            // sumar
            foreach (KeyValuePair<DateTime, decimal> item in CantidadesPorDia)
			{
				// Each day is bucketed by its fortnight start from BiWeeklyBegin, and quantities
				// of days in the same fortnight are added together. The dictionary must be
				// non-null before this runs.
				if (!DistribucionQuincenal.Keys.Contains(item.Key.BiWeeklyBegin()))
				{
					DistribucionQuincenal.Add(item.Key.BiWeeklyBegin(), item.Value);
				}
				else
				{
					DistribucionQuincenal[item.Key.BiWeeklyBegin()] += item.Value;
				}
			}
		}
        private void GeneraDistribucionSemanal()
		{
            // limpiar la lista
            DistribucionSemanal.Clear();
            // sumar
            foreach (KeyValuePair<DateTime, decimal>  item in CantidadesPorDia)
			{
				// Days are grouped by their week start, the same boundary used for InicioReal.
				// With daily values 5 and 3 in one week, that week's entry becomes 8.
				if (!DistribucionSemanal.Keys.Contains(item.Key.WeekBegin()))
				{
					DistribucionSemanal.Add(item.Key.WeekBegin(), item.Value);
				}
				else
				{
					DistribucionSemanal[item.Key.WeekBegin()] += item.Value;
                }
			}
		}

        public virtual bool DistribucionesEditadas { get; set; }
        public virtual decimal Avanzado { get; set; }
        public virtual decimal ImporteEjecutado { get; set; }
        public virtual decimal ImporteEjecutadoAPrecioPromedioContratado { get; set; }
        public virtual decimal DuracionAvanzada { get; set; }
        [Obsolete("Queda temporalmente por si se utiliza en algún reporte existente.")]
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual decimal AvanzadoFisico { get; set; }
        public virtual decimal DuracionAvanzadaFisico { get; set; }
        /// <summary>
        /// No se usa porque el avance esta ligado al techo programatico y se hace el calculo en runtime.
        /// </summary>
        public virtual DateTime InicioAvanceFisico { get; set; }
        public virtual string PorcentajeAvance { get; set; }
        /// <summary>
        /// 0->Sin deteccion de errores;1->Falta inicio planeado;2->Falta inicio real;3->Falta inicio planeado y real
        /// </summary>
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual int AlertaGantt { get; set; }
        public virtual decimal AvanceACobrar { get; set; }
        /// <summary>
        /// La suma de los avances fisicos en las HtAvances validadas.
        /// </summary>
        public virtual decimal EjecutadoFisico { get; set; }
        public virtual decimal TotalProgramadoAFechaCorte { get; set; }
        /// <summary>
        /// (% Real x Precio Unitario Planeado)
        /// </summary>
        public virtual decimal AvanceRealPrecioPlaneadoAFechaCorte { get; set; }
        /// <summary>
        /// (% Real x Precio Unitario Contratado)
        /// </summary>
        public virtual decimal AvanceRealPrecioPactadoAFechaCorte { get; set; }
        /// <summary>
        /// (Avance Planeado / Avance Real)
        /// </summary>
        public virtual decimal IndiceDesempenoPrograma { get; set; }
        /// <summary>
        /// (Avance Real / Costo Real)
        /// </summary>
        public virtual decimal IndiceDesempenoCosto { get; set; }
        /// <summary>
        /// (Costo Real - Avance Real Pactado)
        /// </summary>
        public virtual decimal VariacionDelCosto { get; set; }
        /// <summary>
        /// (Avance Planeado - Avance Real)
        /// </summary>
        public virtual decimal VariacionDelPrograma { get; set; }
        /// <summary>
        /// (Avance Real Pactado / Avance Real)
        /// </summary>
        public virtual decimal EstimadoALaTerminacion { get; set; }
        /// <summary>
        /// Estimado de Terminacion - Costo Real
        /// </summary>
        public virtual decimal EstimadoParaCompletar { get; set; }
        /// <summary>
        /// Estimado a la Terminacion - Avance Real planeado??
        /// </summary>
        public virtual decimal VariacionALaTerminacion { get; set; }
        /// <summary>
        /// AvanzadoFisico is treated as a percentage from 0 to 100. For example, 40 on a programmed
        /// quantity of 250 gives 100 units.
        /// </summary>
        public virtual decimal CantidadAvanzadaAFechaCorte { get { return (this.AvanzadoFisico / 100) * this.CantidadProgramada; } }
        /// <summary>
        /// Returns 0 when AvanzadoFisico or Cantidad is zero to avoid dividing by zero. Otherwise it
        /// relates the advanced quantity to Cantidad as a percentage.
        /// </summary>
        public virtual decimal PorcentajeAvanzadoAFechaCorte { get { return this.AvanzadoFisico == 0 || this.Cantidad == 0 ? 0 : (this.CantidadAvanzadaAFechaCorte / this.Cantidad) * 100; } }
        public virtual decimal ConsumoMateriales { get; set; }
        public virtual decimal ConsumoManoDeObra { get; set; }
        public virtual decimal ConsumoEquipos { get; set; }
        public virtual decimal ConsumoSubcontratos { get; set; }
        public virtual decimal ConsumoFletes { get; set; }
        public virtual string ContratistaPrincipal { get; set; }
        public virtual string ContratistaEquipo { get; set; }
        public virtual string ContratistaFletes { get; set; }
        public virtual string ContratistaServicios { get; set; }
        public virtual decimal PrecioTotalContratista { get; set; }
        public virtual decimal PrecioManoDeObraContratista { get; set; }
        public virtual decimal ImporteTotalContratista { get; set; }
        public virtual string ObraContratista { get; set; }
        public virtual int Frente { get; set; }
        public virtual string FrenteDatos1 { get; set; }
        public virtual string FrenteDatos2 { get; set; }
        public virtual string FrenteDatos3 { get; set; }
        public virtual string FrenteDatos4 { get; set; }
        public virtual string FrenteDatos5 { get; set; }
        public virtual string WBS { get; set; }
        public virtual string WBSAgrupador
        {
            get
            {
                // Keeps the first Nivel-1 segments of the dotted structure key, which is the
                // parent's path. For example, with "1.2.3" and Nivel 3 the kept segments are "1"
                // and "2". The separator, if any, depends on Join.
                return string.IsNullOrEmpty(this.WorkBreakdownStructure) ?
                    string.Empty : this.WorkBreakdownStructure.Split('.').Where((p, index) => index < Nivel - 1).Join().ToString();
            }
        }

        public virtual int NumHijos { get; set; }

        [DisplayName("Agrupador")]
        public virtual Tarea RenglonPadre
        {
            get
            { 
                // Returns the parent only when it is already present in the database. Otherwise
                // the result is null, including for the root node.
                if(this.DbContains(Owner))
                {
                    return Database.Get(Owner.Oid);
                }

                return null;
            }
        }
        public virtual int Oid { get { return this.Id; } }
        public virtual string BarraPeriodo { get; }
        public virtual string BarraAvance { get; }
        public virtual Tarea AgrupadorPadre { get; }
        public virtual DateTime FechaInicio { get; set; }
        public virtual DateTime FechaFin { get; set; }
        public virtual DateTime FechaInicioOriginal { get; set; }
        public virtual IList<Tarea> RenglonesHijos { get; set; }
        public virtual TipoOrigenEnPrograma OrigenEnPrograma { get; }
        public virtual decimal PrecioUnitario { get; set; }
        public virtual string ClaveDeRenglon { get; set; }
        public virtual decimal UEjecutoras { get; set; }
        /// <summary>
        /// Realmente es el rendimiento
        /// </summary>
        public virtual double Esfuerzo { get; set; }
        public virtual bool ProgramaSegunRendimiento { get; set; }
        public virtual TipoRenglonPrograma TipoRenglonPrograma { get; }
        /// <summary>
        /// This is an alias for CantidadesPorDia rather than a copy, so changes through either name
        /// affect the same dictionary.
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionDiaria
        {
            get { return CantidadesPorDia; }
        }
        public virtual IList<Vinculo> VinculosPredecesoras { get; set; }
        public virtual IList<Vinculo> VinculosSucesoras { get; set; }
        public virtual decimal Rendimiento
        {
            get
            {
                // Units flagged as system language always yield 0. At task level the rate is
                // quantity per workable day, and it is 0 when there are no workable days; for
                // example, 120 over 20 days gives 6. Otherwise a zero Esfuerzo yields 1; if not,
                // the result is Cantidad / (UEjecutoras + Esfuerzo).
                return UnidadMedida.IsLenguajeSistema ? 0 : 
                    TipoRendimiento == TipoCalculoRendimiento.RendimientoANivelTarea ? (this.DiasTrabajables <= 0 ? 0 : this.Cantidad / this.DiasTrabajables) : Esfuerzo == 0 ? 1 : (Cantidad / (UEjecutoras + Convert.ToDecimal(Esfuerzo)));
            }
        }
        virtual public void AddSucesora(Vinculo vinculo)
        {
            // The link is tied to this task on the side named by each method before it is stored.
            // This keeps both ends of the link consistent for persistence.
            vinculo.Sucesora = this;
            VinculosSucesoras.Add(vinculo);
        }
        virtual public void AddPredecesora(Vinculo vinculo)
        {
            // This task becomes the link's Actividad, and the link is stored among its
            // predecessors.
            vinculo.Actividad = this;
            VinculosPredecesoras.Add(vinculo);
        }
        virtual public IList<ComponenteRecurso> ObtieneComponentesQueDefinenRendimiento()
        {
            // The query runs against the database for every call; only labour-control components,
            // the ones that drive the performance rate, are kept.
            var componentes = this.StartSelectiveQueryOver<ComponenteRecurso>(c => (c.Actividad.Oid == this.Id))
                .API()
                .GetAll();

            return componentes.Where(t=>t.Tipo==TipoRegistroConsumo.ControlLaboral).ToList();
        }
	}
}
