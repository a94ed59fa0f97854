/*
 * Explodes planning tasks into the basic resources they consume, with quantities, costs, planned
 * dates and per-period distributions. Constructors store the data context and call CargarDatos.
 * Once a plan is known, CargarDatos loads price-unit components, processes them with the factor
 * from GetFsi and expands nested price units through a work list into the shared recursos list.
 * ExplotarPlanDeEjecucion and ExplotarProgramaDeSuministros explode the lowest-level concept tasks
 * through a strategy chosen by SeleccionarTipoDeExplosion. ExplotarContratos walks the task tree
 * with GetChild and GetParent and returns multi-contract index rows. Each public method assigns
 * ParametrosDeExplosion, and ExplotarPreciosUnitarios and ExplotarComponentes dereference it
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Data;
using JalreRex.Domain;
using Opus.Control.Aplicacion.Services.ExplosionDeRecursos.Interfaces;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
	public class ServicioExplosion<TRecurso> : IServicioExplosion<TRecurso>
		where TRecurso : RecursoAnalizado
	{
		/// <summary>
		/// Null until a public explosion method assigns it; GetFsi and CargarDatos test for null
		/// because the batch constructor can run them before any parameters exist.
		/// </summary>
		private ParametrosDeExplosionArgs ParametrosDeExplosion;
		private ProjectDataContext projectDataContext;

		/// <summary>
		/// Component rows of every price unit, matched to a task through PadreId; set by
		/// CargarDatos or by the test constructor.
		/// </summary>
		private IList<VistaComponenteRecurso> componentes;
		/// <summary>
		/// Resources handed to each explosion strategy; CargarDatos first fills it from processed
		/// components and then replaces it with the expanded, deduplicated basic resources.
		/// </summary>
		private IList<Recurso> recursos;
		/// <summary>
		/// Concept tasks of the plan; a component whose RecursoId is one of their ids refers to a
		/// nested price unit.
		/// </summary>
		private IEnumerable<Tarea> preciosUnitarios;
		/// <summary>
		/// Stays null until the batch constructor reads the whole plan or ExplotarPlanDeEjecucion
		/// adopts its tasks; CargarDatos does nothing while it is null.
		/// </summary>
		private List<Tarea> planDeEjecucion;
		/// <summary>
		/// Set only by the test constructor, so CargarDatos never overwrites the lists supplied
		/// there.
		/// </summary>
		private bool enMemoria = false;

		//constructor usado en el proceso por lote
		public ServicioExplosion(ProjectDataContext projectDataContext, Boolean leerPlanCompleto)
			: this(projectDataContext)
		{
			// The chained constructor already called CargarDatos, which returned because no plan
			// was loaded; this second call runs after every row of PlanDeEjecucionTareas has been
			// read.
			if (leerPlanCompleto)
			{
				List<Tarea> plan = projectDataContext.PlanDeEjecucionTareas.ToList();

				this.planDeEjecucion = plan.ToList();

				CargarDatos();
			}
		}

		//constructor usado en el proceso de la pantalla
		public ServicioExplosion(ProjectDataContext projectDataContext)
		{
			this.projectDataContext = projectDataContext;

			// With no plan yet this returns at once; the data is loaded on the first
			// ExplotarPlanDeEjecucion call.
			CargarDatos();
		}

		//para pruebas
		public ServicioExplosion(ProjectDataContext projectDataContext,
								 IList<VistaComponenteRecurso> componentes,
								 IList<Recurso> recursos)
		{
			this.projectDataContext = projectDataContext;
			this.componentes = componentes;
			this.recursos = recursos;
			// planDeEjecucion stays null here, so ExplotarContratos needs an
			// ExplotarPlanDeEjecucion call first.
			this.enMemoria = true;
		}

		public IEnumerable<Tarea> TareasExplotadas { get; }

		#region IServicioExplosion Members

		/// <summary>
		/// Adopts the given tasks as the plan on first use, prepends copies of product descendants,
		/// and explodes the concept tasks of the lowest concept level through
		/// ExplotarPreciosUnitarios. Later calls keep the plan and resources already loaded, since
		/// CargarDatos runs only while planDeEjecucion is null.
		/// </summary>
		public IList<TRecurso> ExplotarPlanDeEjecucion(List<Tarea> tareas, ParametrosDeExplosionArgs parametrosDeExplosion)
		{
			// The screen's constructor reads no plan: the tasks given are the plan to explode.
			if (planDeEjecucion == null)
			{
				planDeEjecucion = tareas;
				// ParametrosDeExplosion is assigned only further down, so this load applies the
				// contract-index filter only when an earlier call, such as
				// ExplotarProgramaDeSuministros, already set parameters.
				CargarDatos();
			}

			//get minimo nivel de estructura
			var minNivel = tareas.Where(r => r.Nivel != 99).Min(r => r.Nivel);

			//covertir en tareas
			var planTarea = tareas.Where(x => x.Nivel < minNivel)
				.Select(x => new
				{
					tarea = GetChild(planDeEjecucion, x.Id)
							.Select(r => new Tarea
							{
								NumeroFila = r.NumeroFila,
								IdOferta = r.IdOferta,
								NumeroPresupuestalSecundario = r.NumeroPresupuestalSecundario,
								Descripcion = r.Descripcion,
								CantidadPresupuestada = r.CantidadPresupuestada,
								CantidadExtraordinaria = r.CantidadExtraordinaria,
								CantXCU = r.CantXCU,
								NumeroAgrupacion = r.NumeroAgrupacion,
								String1 = r.String1,
								String2 = r.String2,
								String3 = r.String3,
								String4 = r.String4,
								String5 = r.String5,
								String6 = r.String6,
								Double1 = r.Double1,
								Double2 = r.Double2,
								Double3 = r.Double3,
								Double4 = r.Double4,
								Double5 = r.Double5,
								Boolean1 = r.Boolean1,
								Boolean2 = r.Boolean2,
								Boolean3 = r.Boolean3,
								Boolean4 = r.Boolean4,
								Boolean5 = r.Boolean5,
								Creado = r.Creado,
								Modificado = r.Modificado,
								User_id = r.User_id,
								CostoPlaneacion = r.CostoPlaneacion,
								Nivel = r.Nivel,
								NumeroNivel = r.NumeroNivel,
								FechaInicio = r.FechaInicio,
								FechaFin = r.FechaFin,
								DuracionPlaneada = r.DuracionPlaneada,
								Producto = r.Producto,
								BaseCalendario = r.BaseCalendario,
								Irreductible = r.Irreductible,
								TareaCritica = r.TareaCritica,
								FechaCambio1 = r.FechaCambio1,
								FechaCambio2 = r.FechaCambio2,
								FechaCambio3 = r.FechaCambio3,
								FechaCambio4 = r.FechaCambio4,
								FechaCambio5 = r.FechaCambio5,
								Clave = r.Clave,
								UnidadMedida = r.UnidadMedida,
								Indice = r.Indice,
								TipoRecurso = r.TipoRecurso,
								Tipo = r.Tipo,
								Proveedor = r.Proveedor,
								CostoIndirecto = r.CostoIndirecto,
								Desglose = r.Desglose,
								ImporteMaterial = r.ImporteMaterial,
								CostoFijoMateriales = r.CostoFijoMateriales,
								ImporteMO = r.ImporteMO,
								FactorSalarioReal = r.FactorSalarioReal,
								TieneRendimiento = r.TieneRendimiento,
								TipoRendimiento = r.TipoRendimiento,
								ImporteMOeK = r.ImporteMOeK,
								CostoFijoMO = r.CostoFijoMO,
								Sueldo = r.Sueldo,
								GeneraIVA = r.GeneraIVA,
								Indirecto = r.Indirecto,
								Auxiliar = r.Auxiliar,
								FactorCapitalHumano = r.FactorCapitalHumano,
								MenorCapacidadDefinida = r.MenorCapacidadDefinida,
								FacturacionDatoPatronalACargoEmpresa =
									r.FacturacionDatoPatronalACargoEmpresa,
								Aprovisionar = r.Aprovisionar,
								GeneraFianza = r.GeneraFianza,
								Material = r.Material,
								OrigenPrecioUnitario = r.OrigenPrecioUnitario,
								EspecialidadId = r.EspecialidadId,
								Monetario = r.Monetario
							})
							.ToList()
				})
				.SelectMany(x => x.tarea)
				.Distinct(new DistinctTask())
				.ToList();

			// The copied descendants come first and the given tasks follow; both feed the concept
			// filter below.
			List<Tarea> newPlanDeEjecucion = planTarea.ToList();
			newPlanDeEjecucion.AddRange(tareas);

			IList<TRecurso> recursosAnalizados;

			// Assigned before ExplotarPreciosUnitarios, which reads the contract filter and
			// explosion type from it.
			ParametrosDeExplosion = parametrosDeExplosion;


			// The unit prices of the lowest structure level are exploded into their basic resources.
			var preciosUnitariosDelPlan = newPlanDeEjecucion.Where(t => t.TipoRecurso == TipoRecurso.Concepto).ToList();
			// Example: concept tasks at levels 3, 4, 4 and 99 give a minimum of 3, so only the
			// level-3 tasks are passed on.
			var minNivelPreciosUnitarios = preciosUnitariosDelPlan.Where(r => r.Nivel != 99).Min(r => r.Nivel);
			recursosAnalizados = ExplotarPreciosUnitarios(preciosUnitariosDelPlan.Where(r => r.Nivel == minNivelPreciosUnitarios));

			return recursosAnalizados;
		}

		/// <summary>
		/// Explodes only the concept tasks given, narrows the result by TipoDeMaterial and returns
		/// one row per multi-contract index entry of the surviving resources; resources with no
		/// index entry are absent from the result.
		/// </summary>
		public IList<TRecurso> ExplotarProgramaDeSuministros(List<Tarea> tareas, ParametrosDeExplosionArgs parametrosDeExplosion)
		{
			IList<TRecurso> recursosAnalizados;

			// Set before the delegated call so that a CargarDatos run inside it on the first call
			// already sees the contract filter.
			ParametrosDeExplosion = parametrosDeExplosion;


			recursosAnalizados = ExplotarPlanDeEjecucion(tareas.Where(t => t.TipoRecurso == TipoRecurso.Concepto).ToList(),
														 parametrosDeExplosion);

			// Producto keeps product resources; Material drops every resource whose id appears
			// among product rows and sorts by NumeroFila; any other value leaves the list
			// unchanged.
			if (TipoMaterial.Producto == ParametrosDeExplosion.TipoDeMaterial)
			{
				recursosAnalizados = recursosAnalizados.Where(r => r.Recurso.Producto).ToList();
			}

			if (TipoMaterial.Material == ParametrosDeExplosion.TipoDeMaterial)
			{
				var recursosPorProducto = recursosAnalizados.Where(r => r.Recurso.Producto).Select(r => r.Recurso.Id);
				recursosAnalizados = recursosAnalizados.Where(r => !recursosPorProducto.Contains(r.Recurso.Id)).OrderBy(r=>r.NumeroFila).ToList();
			}

			var recursosMultiContratoPorMaterialProducto = recursosAnalizados.Select(x => x.Recurso.Id).ToList();

			// The Contains filter is applied before AsEnumerable, and each row is then built in
			// memory. Example: Cantidad 2.5 and ImportePU 40 give a Total of 100, with the first
			// analysed resource of that IdRecurso.
			var recursosConMultiContratosPPM = this.projectDataContext.IndicesMulticontratos
												 .Where(r => recursosMultiContratoPorMaterialProducto.Contains(r.IdRecurso))
												 .AsEnumerable()
												 .Select(r => new RecursoAnalizado
												 {
													 Cantidad = (decimal)r.Cantidad,
													 Total = r.ImportePU * (decimal)r.Cantidad,
													 Recurso = recursosAnalizados.First(e => e.Recurso.Id == r.IdRecurso).Recurso
												 }).OrderBy(r=>r.NumeroFila).ToList();

			// The list holds RecursoAnalizado objects, so this cast succeeds only when TRecurso is
			// RecursoAnalizado itself; for a subtype it throws InvalidCastException.
			return (IList<TRecurso>)recursosConMultiContratosPPM;
		}

		#endregion

		#region Metodos Privados

		/// <summary>
		/// Builds one concept entry per lowest-level task keyed by task id, merges in the exploded
		/// resources and their processed components, and returns concept entries priced from their
		/// tasks plus every other entry. Returns null when a Matriz entry sits under a key other
		/// than its own resource id.
		/// </summary>
		private IList<TRecurso> SeleccionarPreciosUnitarios(List<Tarea> tareas)
		{
			var minNivel = tareas.Where(r => r.Nivel != 99).Min(r => r.Nivel);

			IList<TRecurso> recursos = ExplotarPreciosUnitarios(tareas.Where(r => r.Nivel == minNivel));

			// ToDictionary throws ArgumentException when two of these tasks share an Id.
			var recursosProcesados = tareas.Where(r => r.Nivel == minNivel)
											.Select(pu => (TRecurso)new RecursoAnalizado
											{
												Id = pu.Id,
												NumeroFila = pu.NumeroFila,
												Cantidad = pu.Cantidad,
												NivelEstructura = pu.Nivel,
												Recurso = new ControlRecurso
												{
													Descripcion = pu.Descripcion,
													Producto = true,
													TipoRecurso = TipoRecurso.Concepto,
													Id = pu.Id,
												}
											})
											.ToDictionary(x => x.Id, x => x);

			foreach (var recurso in recursos)
			{
				if (recurso.ExplotarPU)
				{
					// Only quantities whose resource matches a concept entry survive, each taking
					// that entry's NumeroFila. The query is deferred, so it runs when Cantidades
					// is next enumerated, against the dictionary as it stands then.
					recurso.Cantidades = recurso.Cantidades.Join(recursosProcesados.Values.Where(precioUnitario => precioUnitario.Recurso.TipoRecurso == TipoRecurso.Concepto), a => a.Recurso.Id, b => b.Recurso.Id, (a, b) => new { b.NumeroFila, a.Recurso }).Select(recursoProcesado => (TRecurso)new RecursoAnalizado
					{
						NumeroFila = recursoProcesado.NumeroFila,
						Recurso = recursoProcesado.Recurso
					});
				}
			}

			// Computed once and shared by every resource processed in the loop below.
			decimal factorSobreIndirecto = GetFsi();

			foreach (var recurso in recursos)
			{
				// Add throws ArgumentException when this resource id is already a key, such as a
				// task id or a component merged by an earlier iteration.
				recursosProcesados.Add(recurso.Recurso.Id, recurso);

				IEnumerable<TRecurso> recursoAProcesar = recurso.Cantidades.Where(r => r.Recurso.TipoRecurso != TipoRecurso.Concepto).OfType<TRecurso>();

				ProcesadorRubrosService<TRecurso> service = new ProcesadorRubrosService<TRecurso>();

				// Each non-concept quantity is paired by resource id with the processed output and
				// takes its Cantidad, Total and Recurso; several processed rows for one id yield
				// one row per match.
				recursoAProcesar = recursoAProcesar.Join(service.Procesar(recursoAProcesar, factorSobreIndirecto), a => a.Recurso.Id, b => b.Recurso.Id, (a, b) => new { b.Cantidad, b.Total, b.Recurso })
					.Select(recursoProcesado => (TRecurso)new RecursoAnalizado
					{
						Cantidad = recursoProcesado.Cantidad,
						Total = recursoProcesado.Total,
						Recurso = recursoProcesado.Recurso
					});

				foreach (var recursoProcesado in recursoAProcesar)
				{
					int key = recursoProcesado.Recurso.Id;
					if (recursosProcesados.ContainsKey(key))
					{
						// Repeated resources accumulate. Example: an entry at Cantidad 3 and Total
						// 30 meeting a processed row of 2 and 20 becomes 5 and 50.
						recursosProcesados[key].Cantidad += recursoProcesado.Cantidad;
						recursosProcesados[key].Total += recursoProcesado.Total;
						continue;
					}
					recursosProcesados.Add(key, recursoProcesado);
				}
			}

			var excePuRubrosIds = recursosProcesados
				.Where(r => r.Key != r.Value.Recurso.Id && r.Value.Recurso.TipoRecurso == TipoRecurso.Matriz)
				.Select(r => r.Key);

			if (excePuRubrosIds.Any())
			{
				return null;
			}

			// Concept entries are joined to tareas by NumeroFila and take the task's Cantidad,
			// with its PrecioUnitario placed in Total; non-concept entries are added unchanged.
			var combinePUOtrosRecursos = recursosProcesados.Where(r => r.Value.Recurso.TipoRecurso == TipoRecurso.Concepto)
				.Join(tareas, a => a.Value.NumeroFila, b => b.NumeroFila, (a, b) => (TRecurso)new RecursoAnalizado
				{
					NumeroFila = a.Value.NumeroFila,
					Cantidad = b.Cantidad,
					Total = b.PrecioUnitario,
					Recurso = a.Value.Recurso
				}).Union(recursosProcesados.Where(r => r.Value.Recurso.TipoRecurso != TipoRecurso.Concepto)
				.Select(rProcesado => rProcesado.Value));

			return combinePUOtrosRecursos.ToList();
		}

		/// <summary>
		/// For each task, feeds its components to a fresh explosion strategy and accumulates what
		/// it gathered into one dictionary keyed by resource id, so a resource used by several
		/// tasks ends in one row.
		/// </summary>
		private IList<TRecurso> ExplotarPreciosUnitarios(IEnumerable<Tarea> tareas)
		{
			IList<TRecurso> recursosAnalizados;
			var recursosDelPlan = new Dictionary<int, TRecurso>();

			foreach (var tarea in tareas)
			{
				// Components belong to a task when their PadreId equals its Id;
				// ParametrosDeExplosion must be set by now, as it is read without a null check.
				var componentesPreciosUnitarios = componentes
					.Where(r => r.PadreId == tarea.Id);

				// The filter applies only when multi-contract mode is on and at least one index is
				// selected; otherwise every component of the task is kept.
				if (ParametrosDeExplosion.ConMultiContratos && ParametrosDeExplosion.GetIndicesContratoSeleccionados().Any())
				{
					var indicescontrato = ParametrosDeExplosion.GetIndicesContratoSeleccionados();
					componentesPreciosUnitarios = componentesPreciosUnitarios
						.Where(r => indicescontrato.Contains(r.IndiceContrato));
				}

				// A new strategy per task keeps RecursosAcumulados limited to this task's
				// components.
				var explosionRecursos = SeleccionarTipoDeExplosion(ParametrosDeExplosion.TipoExplosion);
				foreach (var componentePu in componentesPreciosUnitarios)
				{
					explosionRecursos.Explosionar(componentePu);
				}

				// What one unit of the task takes, times the task's quantity, adds to the plan's resources.
				foreach (var recurso in explosionRecursos.RecursosAcumulados.Values)
				{
					// Example: a resource taking 0.5 per unit in a task of quantity 40 is passed
					// with 20 as its plan quantity, alongside the per-unit 0.5, matrix quantity,
					// unit cost and total.
					explosionRecursos.AcumuladorDeRecursos.Acumular(recurso.Recurso, recurso.Cantidad * tarea.Cantidad, recurso.Cantidad, recurso.CantidadEnMatriz, 0M,
						recurso.CostoUnitario, recurso.Total, recursosDelPlan, 1M);
					// A resource is used from the first planned start to the last planned end of the tasks that take it.
					if (recursosDelPlan[recurso.Recurso.Id] is RecursoAnalizadoActividad actividad)
					{
						// Dates and distributions are kept only for RecursoAnalizadoActividad
						// entries. Example: an entry spanning day 10 to day 20 and a task spanning
						// day 5 to day 15 end up spanning day 5 to day 20.
						actividad.FechaInicio = tarea.InicioPlaneado < actividad.FechaInicio ? tarea.InicioPlaneado : actividad.FechaInicio;
						actividad.FechaFin = tarea.TerminoPlaneado > actividad.FechaFin ? tarea.TerminoPlaneado : actividad.FechaFin;
						// Each day, week, fortnight and month of the task takes what one unit takes times the task's quantity in it.
						Distribuir(actividad.DistribucionCantidadPorDia, tarea.CantidadesPorDia, recurso.Cantidad);
						Distribuir(actividad.DistribucionSemanal, tarea.DistribucionSemanal, recurso.Cantidad);
						Distribuir(actividad.DistribucionQuincenal, tarea.DistribucionQuincenal, recurso.Cantidad);
						Distribuir(actividad.DistribucionMensual, tarea.DistribucionMensual, recurso.Cantidad);
					}
				}
			}
			// Rows with Cantidad of zero or less are dropped.
			recursosAnalizados = recursosDelPlan.Values.ToList();

			return recursosAnalizados.Where(r => r.Cantidad > 0).ToList();
		}

		/// <summary>
		/// Adds each task period's quantity times the per-unit amount onto the resource's value for
		/// the same key, starting from zero for a new key. Example: a week with 10 task units at
		/// 0.5 per unit raises an existing 3 to 8; periods the task lacks are untouched.
		/// </summary>
		private static void Distribuir(IDictionary<DateTime, decimal> delRecurso, IDictionary<DateTime, decimal> deLaTarea, decimal cantidadPorUnidad)
		{
			foreach (var periodo in deLaTarea)
				delRecurso[periodo.Key] = (delRecurso.TryGetValue(periodo.Key, out var previa) ? previa : 0M) + periodo.Value * cantidadPorUnidad;
		}

		/// <summary>
		/// Multicontrato gets the contract-aware strategy with the full parameters and project id;
		/// any other type gets ExplosionRecursos with only the multi-contract flag. Both use the
		/// shared recursos list.
		/// </summary>
		private ExplosionHastaRecursosBasicos<TRecurso> SeleccionarTipoDeExplosion(TipoDeExplosion tipoExplosion)
		{
			switch (tipoExplosion)
			{
				case TipoDeExplosion.Multicontrato:
					return new ExplosionRecursosContrato<TRecurso>(recursos, ParametrosDeExplosion) { ProyectoId = projectDataContext.ProjectId };
				default:
					return new ExplosionRecursos<TRecurso>(recursos, ParametrosDeExplosion.ConMultiContratos);
			}
		}

		/// <summary>
		/// Carga en memoria los componentes y materiales de precios unitarios y la colección del programa de ejecución para su procesamiento.
		/// </summary>
		private void CargarDatos()
		{
			// Returns in test mode or while no plan is known; otherwise each call rebuilds
			// preciosUnitarios, componentes and recursos.
			if (enMemoria || planDeEjecucion == null)
				return;

			var listaOrdenada = planDeEjecucion.Where(r => r.TipoRecurso == TipoRecurso.Concepto).ToList();

			this.preciosUnitarios = listaOrdenada;

			// Every component row is read; the per-task selection happens below by PadreId.
			this.componentes = new List<VistaComponenteRecurso>(this.projectDataContext.PreciosUnitarios_getComponentes());

			decimal factorSobreIndirecto = GetFsi();

			ProcesadorRubrosService<Recurso> serviceProc = new ProcesadorRubrosService<Recurso>();

			// This first list holds the components processed with the factor from GetFsi and is
			// replaced at the end of the method.
			this.recursos = serviceProc.Procesar(this.componentes, factorSobreIndirecto);

			// Concept tasks whose Clave matches one of three fixed keys, compared in lower case,
			// are set aside; a null Clave makes ToLower throw NullReferenceException.
			var excepcionesId = this.preciosUnitarios
				.Where(
					r =>
						r.Clave.ToLower() == "XXX".ToLower() ||
						r.Clave.ToLower() == "SCxx".ToLower() ||
						r.Clave.ToLower() == "SNC".ToLower())
				.Select(r => r.Id);

			IList<int> idPrecios = this.preciosUnitarios.Where(t => !excepcionesId.Contains(t.Id))
				.Select(t => t.Id)
				.ToList();

			listaOrdenada = listaOrdenada.Where(r => idPrecios.Contains(r.Id)).ToList();

			// When every concept task was set aside, the set-aside tasks are processed instead.
			if (!listaOrdenada.Any())
				listaOrdenada =
					planDeEjecucion.Where(r => excepcionesId.Contains(r.Id)).ToList();

			List<ToProcess> recursosProcesados = new List<ToProcess>();

			foreach (Tarea pu in listaOrdenada)
			{
				var componentesPorPU = this.componentes.Where(r => r.PadreId == pu.Id);

				// ParametrosDeExplosion is null when a constructor runs this, so the contract
				// filter is skipped there.
				if (ParametrosDeExplosion != null && ParametrosDeExplosion.ConMultiContratos && ParametrosDeExplosion.GetIndicesContratoSeleccionados().Any())
				{
					var indicescontrato = ParametrosDeExplosion.GetIndicesContratoSeleccionados();
					componentesPorPU = componentesPorPU.Where(r => indicescontrato.Contains(r.IndiceContrato));
				}

				// Root entries carry -1 as parent id and the task's own Cantidad.
				recursosProcesados.Add(new ToProcess(pu.Id, -1,pu.Cantidad, componentesPorPU.ToList()));

			}
			//lo se puede procesar solo componentes de recursos, hay que procesar lo que genera el cu y sus hijos
			//ya que CostosIndirectos genera un servicio que depende de un cu

			var componenteIdTareaId = this.preciosUnitarios.Select(t => t.Id).ToList();

			// This is a work list. Entries whose components reference other price units get one
			// child entry per referenced price unit and keep their own resources. The loop ends
			// only when no component points at a price-unit id.
			while (recursosProcesados.Any(ra => ra.Componentes.Any(r => componenteIdTareaId.Contains(r.RecursoId))))
			{
				var procesados = recursosProcesados.FirstOrDefault(ra => ra.Componentes.Any(r => componenteIdTareaId.Contains(r.RecursoId)));
				if (procesados == null)
					break;

				var recursosNOPts = procesados.Componentes.Where(x => componenteIdTareaId.Contains(x.RecursoId)).ToList();

				var recursosPTs = preciosUnitarios.Where(x => recursosNOPts.Select(y => y.RecursoId).Contains(x.Id)).ToList();

				foreach (var pu in recursosPTs)
				{
					IList<VistaComponenteRecurso> componentesPorPU = this.componentes.Where(r => r.PadreId == pu.Id).ToList();

					if (ParametrosDeExplosion != null && ParametrosDeExplosion.ConMultiContratos && ParametrosDeExplosion.GetIndicesContratoSeleccionados().Any())
					{
						var indicescontrato = ParametrosDeExplosion.GetIndicesContratoSeleccionados();
						componentesPorPU = componentesPorPU.Where(r => indicescontrato.Contains(r.IndiceContrato)).ToList();
					}

					ProcesadorRubrosService<Recurso> service = new ProcesadorRubrosService<Recurso>();
					// A child records the nested price unit's id, the parent's task id and the
					// quantity of the parent's first component pointing at it. Example: a
					// component pointing at price unit 7 with Cantidad 2.5 queues an entry for 7
					// with quantity 2.5.
					ToProcess registroProcesadoTempo = new ToProcess(pu.Id,
						procesados.TareaId,
						procesados.Componentes.Where(x => x.RecursoId == pu.Id).First().Cantidad,
						service.Procesar(componentesPorPU, factorSobreIndirecto));

					recursosProcesados.Add(registroProcesadoTempo);
				}

				// The parent is replaced only after its children are queued, by its resources with
				// no component left to expand.
				recursosProcesados[recursosProcesados.IndexOf(procesados)] = new ToProcess(procesados.TareaId, procesados.PadreId, procesados.Cantidad, procesados.Recursos);
			}

			// GroupBy keeps the first row of each Id in list order, so resources of root entries
			// win over those of entries queued later.
			this.recursos = recursosProcesados.Select(r => r.Recursos.Where(recurso => TipoRecurso.Concepto != recurso.TipoRecurso)).SelectMany(r => r.ToList())
				.GroupBy(recurso => recurso.Id).Select(recursos => recursos.First()).ToList();
		}

		void CalcularTotalesDeRecursos(ref List<TRecurso> recursosAnalizados, List<TipoRecurso> recursosAdmitidos)
		{

		}

		static bool ValidarRenglonesDePresupuesto(IEnumerable<Tarea> tareas)
		{
			return true;
		}

		/// <summary>
		/// Derives one factor from the first contract's type; with no contracts or another type it
		/// stays 1. The second and third branches divide in decimal, so a zero divisor there throws
		/// DivideByZeroException.
		/// </summary>
		private decimal GetFsi()
		{
			decimal _fsi = 1;
			bool conMultiContratos = ParametrosDeExplosion != null && ParametrosDeExplosion.ConMultiContratos;
			//preguntar tipo de contrato unitario y suma alzada
			if (this.projectDataContext.Contratos.Any() && this.projectDataContext.Contratos.First().TipoContrato == TipoContrato.Precio_Unitario)
			{
				var listaPreciosUnitariosAprovisionables = this.projectDataContext.PreciosUnitarios_ObtenerAprovisionables(conMultiContratos);
				// Example: direct cost 800 over a total of 1000 gives 1 / 0.8 = 1.25.
				_fsi = 1 / (listaPreciosUnitariosAprovisionables.Sum(setting => setting.TotalCostoDirecto) / listaPreciosUnitariosAprovisionables.Sum(parametrosEmpresa => parametrosEmpresa.Total));

			}
			else
				if (this.projectDataContext.Contratos.Any() && this.projectDataContext.Contratos.First().TipoContrato == TipoContrato.MontoFijo)
			{
				double costot = this.projectDataContext.PreciosUnitarios_getComponentes().Sum(parametrosEmpresa => (double)parametrosEmpresa.Total);
				double costoDirecto = this.projectDataContext.ComponentesDeContratum.Where(
					r => r.Tarea.Material && r.Tarea.TipoRecurso != TipoRecurso.BB).Sum(r => (double)r.ImporteContratado);

				// Example: a contracted amount of 300 on material rows, BB excluded, against 1000
				// of component cost gives 1 - 0.3 = 0.7.
				_fsi = 1 - ((decimal)costoDirecto / (decimal)costot);
			}
			else
					if (this.projectDataContext.Contratos.Any() && this.projectDataContext.Contratos.First().TipoContrato == TipoContrato.Mixto)
			{
				var listaPreciosUnitariosAprovisionables = this.projectDataContext.PreciosUnitarios_ObtenerAprovisionables(conMultiContratos);

				double costoTotalPU = this.projectDataContext.PreciosUnitarios_getComponentes().Sum(parametrosEmpresa => (double)parametrosEmpresa.Total);

				double costoDirectoPU = (double)listaPreciosUnitariosAprovisionables.Sum(setting => setting.TotalCostoDirecto);

				// Example: total 1000 and direct 400 give 1 / (400 / 600) = 1.5.
				_fsi = 1 / ((decimal)costoDirectoPU / ((decimal)costoTotalPU - (decimal)costoDirectoPU));
			}
			return _fsi;
		}

		/// <summary>
		/// Needs planDeEjecucion loaded by the batch constructor or an earlier
		/// ExplotarPlanDeEjecucion call; otherwise the Select in ExplotarComponentes throws
		/// ArgumentNullException.
		/// </summary>
		public IList<TRecurso> ExplotarContratos(List<ComponenteTarea> componentesParaExplotar, ParametrosDeExplosionArgs parametrosDeExplosion)
		{
			ParametrosDeExplosion = parametrosDeExplosion;


			IList<TRecurso> recursosAnalizados = ExplotarComponentes(componentesParaExplotar);

			return recursosAnalizados;
		}

		private IList<TRecurso> ExplotarComponentes(IEnumerable<ComponenteTarea> componentesParaExplotar)
		{
			List<Tarea> plan = this.planDeEjecucion.Select(r => r).ToList();

			List<TRecurso> recursosAnalizados = new List<TRecurso>();

			// Parses the ';'-joined ids of IdFilaRecursoP (a non-numeric or empty piece makes
			// Convert.ToInt32 throw) and marks entries of the caller's idFilas with -1, recounting
			// shared ids after each mark. Example: {4, 7, 9} against "7;9" becomes {-1, -1, 9} and
			// returns true.
			Func<int[], Tarea, bool> buscarComponente =
				(idFilas, y) =>
				{
					bool seleccionado = false;
					int[] idFilasTarea = y.IdFilaRecursoP.Split(';').Select(c => Convert.ToInt32(c)).ToArray();
					for (int i = 0; i < idFilas.Intersect(idFilasTarea).Count(); i++)
					{
						seleccionado = true;
						idFilas[i] = -1;
					}
					return seleccionado;
				};


			// This order decides which occurrence of a resource is kept, since later duplicates
			// are skipped.
			foreach (var componente in componentesParaExplotar.OrderBy(r => r.Contrato.Id).ThenBy(r => r.Tarea.Id))
			{
				IEnumerable<Tarea> tareas;
				// An Id of -1 locates the component by Clave through concept tasks; any other Id
				// finds resource rows through IdOferta.
				if (componente.Tarea.Id == -1)
				{
					// Only concept tasks with this Clave at their lowest level are used, and First
					// throws InvalidOperationException when none exists; descendants are ordered
					// by CostoMO.
					var tareasPU = plan.Where(r => r.TipoRecurso == TipoRecurso.Concepto && r.Clave == componente.Clave);
					var tareasAExplotar = tareasPU.Where(r => r.Nivel == tareasPU.Min(x => x.Nivel));
					var tareasOrdenadas = from hijos in GetChild(plan, tareasAExplotar.First().Id)
										  orderby hijos.CostoMO
										  select hijos;

					// Example: IdFilas {3, 8} matches a descendant whose IdFilaRecursoP is "3;8".
					if (tareasOrdenadas.Any(x => x.IdFilaRecursoP == string.Join(";", componente.IdFilas)))
					{
						var parent = GetParent(plan, tareasOrdenadas.First(x => x.IdFilaRecursoP == string.Join(";", componente.IdFilas)).PadreId);
						// Everything under the outermost parent is expanded, not just the matched
						// branch.
						foreach (var pu in parent)
						{
							//explosion contratos solo muestra materiales y no por fila
							foreach (var componentePu in GetChild(plan, pu.Id))
							{
								// Example: CantXCU 4 and PrecioUnitario 25 give a Total of 100;
								// ManoDeObra adds CostoIndirecto and CostoMO.
								var recursosProcesado = new RecursosAnalizadosPorPu()
								{

									Recurso = new ControlRecurso()
									{
										Id = componentePu.Id,
										Descripcion = componentePu.Descripcion,
										TipoRecurso = componentePu.TipoRecurso,
										GeneraIVA = componentePu.GeneraIVA,
										Producto = componentePu.Producto,
										Monetario = componentePu.Monetario,
										Clave = componentePu.Clave,
										PrecioUnitario = componentePu.PrecioUnitario,
										ManoDeObra = (decimal)(componentePu.CostoIndirecto + componentePu.CostoMO),
										Proveedor = componentePu.Proveedor,
										Material = componentePu.Material
									},
									Cantidad = componentePu.CantXCU,
									Total = componentePu.CantXCU * componentePu.PrecioUnitario
									,
									PorcentajeDeRecurso = 100
								};

								// Deduplication is by component row id.
								if (!recursosAnalizados.Exists(r => r.Recurso.Id == componentePu.Id))
								{

									// Records the outermost price unit, not the concept row
									// directly above the component.
									recursosProcesado.PrecioUnitarioId = pu.Id;
									recursosAnalizados.Add((TRecurso)(RecursoAnalizado)recursosProcesado);
								}
							}
						}
					}
				}
				else
				{
					var id = componente.Tarea.Id;

					// Only the first matching row's ids are checked, and First throws
					// InvalidOperationException when no non-concept row has this IdOferta.
					var tareasRecurso = plan.Where(
						r => r.TipoRecurso != TipoRecurso.Concepto && r.IdOferta == id).ToList();

					if (buscarComponente(componente.IdFilas, tareasRecurso.First()))
					{
						tareas = tareasRecurso;

						// A row whose Desglose equals the component's Clave supplies the Clave
						// recorded; otherwise the first row's own Clave is kept.
						var desglose = tareas.Where(r => r.Desglose == componente.Clave).FirstOrDefault();

						var recurso = tareas.First();

						// Deduplication uses IdOferta, which becomes the resource id.
						if (!recursosAnalizados.Exists(recurso1 => recurso1.Recurso.Id == recurso.IdOferta))
						{
							var recursosProcesado = new RecursosAnalizadosPorPu()
							{

								Recurso = new ControlRecurso()
								{
									Id = recurso.IdOferta,
									Descripcion = recurso.Descripcion,
									TipoRecurso = recurso.TipoRecurso,
									GeneraIVA = recurso.GeneraIVA,
									Producto = recurso.Producto,
									Monetario = recurso.Monetario,
									Clave = desglose == null ? recurso.Clave : desglose.Clave,
									PrecioUnitario = recurso.PrecioUnitario,
									ManoDeObra = (decimal)(recurso.CostoIndirecto + recurso.CostoMO),
									Proveedor = recurso.Proveedor,
									Material = recurso.Material
								},
								Cantidad = recurso.CantXCU,
								Total = recurso.CantXCU * recurso.PrecioUnitario
								,
								PorcentajeDeRecurso = 100
							};

							recursosProcesado.PrecioUnitarioId = tareas.First().Id;
							recursosAnalizados.Add((TRecurso)(RecursoAnalizado)recursosProcesado);
						}

					}

				}
			}

			var listaDeRecursos = recursosAnalizados.Select(r => r.Recurso).ToList();

			// Any selected contract index, whether or not ConMultiContratos is set, makes the
			// result the matching index rows, with no TipoDeMaterial filter.
			var idsRecursosConMultiContrato = ParametrosDeExplosion.GetIndicesContratoSeleccionados();

			if (idsRecursosConMultiContrato.Any())
			{
				var ids = listaDeRecursos.Select(x => x.Id).ToList();

				var recursosConMultiContratos = this.projectDataContext.IndicesMulticontratos
					.Where(r => ids.Contains(r.IdRecurso) && idsRecursosConMultiContrato.Contains(r.IndiceContrato))
					.AsEnumerable()
					.Select(r => (TRecurso)new RecursoAnalizado
					{
						Cantidad = (decimal)r.Cantidad,
						Total = r.ImportePU * (decimal)r.Cantidad,
						Recurso = listaDeRecursos.First(e => e.Id == r.IdRecurso)
					})
					.ToList();

				return recursosConMultiContratos;
			}

			var recursosPorMaterialProducto = new List<TRecurso>();

			// Any TipoDeMaterial other than Producto or Material leaves this list empty, so the
			// result is empty too.
			if (TipoMaterial.Producto == ParametrosDeExplosion.TipoDeMaterial)
			{
				recursosPorMaterialProducto = recursosAnalizados.Where(r => r.Recurso.Producto).ToList();
			}

			if (TipoMaterial.Material == ParametrosDeExplosion.TipoDeMaterial)
			{
				var recursosPorProducto = recursosAnalizados.Where(r => r.Recurso.Producto).Select(r => r.Recurso.Id);
				recursosPorMaterialProducto = recursosAnalizados.Where(r => !recursosPorProducto.Contains(r.Recurso.Id)).ToList();
			}

			var recursosMultiContratoPorMaterialProducto = recursosPorMaterialProducto.Select(x => x.Recurso.Id).ToList();

			// Every index row of a kept resource is returned, whatever its contract index.
			// Example: Cantidad 3 and ImportePU 12 give a Total of 36.
			var recursosConMultiContratosPPM = this.projectDataContext.IndicesMulticontratos
				.Where(r => recursosMultiContratoPorMaterialProducto.Contains(r.IdRecurso))
				.AsEnumerable()
				.Select(r => (TRecurso)new RecursoAnalizado
				{
					Cantidad = (decimal)r.Cantidad,
					Total = r.ImportePU * (decimal)r.Cantidad,
					Recurso = listaDeRecursos.First(e => e.Id == r.IdRecurso)
				})
				.ToList();

			return recursosConMultiContratosPPM;
		}

		/// <summary>
		/// Returns product rows with a positive IdOferta directly under id, then those under each
		/// concept child below level 99, depth first; a cycle in PadreId would recurse until the
		/// stack overflows.
		/// </summary>
		private List<Tarea> GetChild(List<Tarea> plan, int id)
		{
			return plan.Where(x => x.PadreId == id && x.TipoRecurso != TipoRecurso.Concepto && x.Producto && x.IdOferta > 0)
				.Concat(plan.Where(x => x.PadreId == id && x.TipoRecurso == TipoRecurso.Concepto && x.Nivel < 99)
					.SelectMany(y => GetChild(plan, y.Id)))
				.ToList();
		}

		/// <summary>
		/// Climbs through concept rows below level 99 with a nonzero PadreId. Example: C under B
		/// under A, A's PadreId 0: GetParent(C.Id) recurses to B, then to A, where nothing
		/// qualifies, and returns A.
		/// </summary>
		private List<Tarea> GetParent(List<Tarea> plan, int parentId)
		{
			var superiores = plan.Where(x => x.Id == parentId && x.TipoRecurso == TipoRecurso.Concepto && x.Nivel < 99 && x.PadreId != 0)
				.SelectMany(y => GetParent(plan, y.PadreId))
				.ToList();
			if (superiores.Any())
				return superiores;
			return plan.Where(x => x.Id == parentId && x.TipoRecurso == TipoRecurso.Concepto).ToList();
		}

		#endregion
	}
}
