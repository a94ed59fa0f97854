/*
 * Explodes execution-plan rows, held as VistaTarea, into basic resources. The batch constructor
 * reads the plan through the plan service and calls CargarDatos, which processes every price-unit
 * component with the factor from GetFsi and expands nested price units through a work list into
 * the shared recursos list; the screen and test constructors leave planDeEjecucion null. The Tarea
 * overloads wrap each task in a VistaTarea before handing off. ExplotarContratos walks the loaded
 * plan with GetChild and GetParent and returns multi-contract index rows, so it depends on the
 * batch constructor. ParametrosDeExplosion is assigned by ExplotarContratos and read by GetFsi,
 * CargarDatos and the explosion helpers.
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
	public class ServicioExplosion2<TRecurso> : IServicioExplosion<TRecurso>
		where TRecurso : RecursoAnalizado
	{
		private ParametrosDeExplosionArgs ParametrosDeExplosion;
		private ProjectDataContext projectDataContext;
		private IList<VistaComponenteRecurso> componentes;
		private IList<Recurso> recursos;
		/// <summary>
		/// Price-unit rows of the plan; a component whose RecursoId is one of their IdTarea values
		/// is a nested price unit.
		/// </summary>
		private IEnumerable<VistaTarea> preciosUnitarios;
		/// <summary>
		/// Assigned only by the batch constructor; CargarDatos and ExplotarContratos need it.
		/// </summary>
		private List<VistaTarea> planDeEjecucion;
		/// <summary>
		/// Set only by the test constructor, so CargarDatos keeps the supplied lists.
		/// </summary>
		private bool enMemoria = false;

		//constructor usado en el proceso por lote
		public ServicioExplosion2(ProjectDataContext projectDataContext, Boolean leerPlanCompleto)
			: this(projectDataContext)
		{
			// The chained constructor's CargarDatos returned because no plan existed; this call
			// runs after the plan service has supplied every row, read with a null argument.
			if (leerPlanCompleto)
			{
				var planDeEjecucionService = PlanServicioFactory.Create();
				List<VistaTarea> plan = planDeEjecucionService.ObtenerTareasVistaPorEscala(null).ToList();

				this.planDeEjecucion = plan.ToList();

				CargarDatos();
			}
		}

		//constructor usado en el proceso de la pantalla
		public ServicioExplosion2(ProjectDataContext projectDataContext)
		{
			this.projectDataContext = projectDataContext;

		    // No plan is loaded here, so this returns at once; only the batch constructor loads
		    // one.
		    CargarDatos();
		}

		//para pruebas
		public ServicioExplosion2(ProjectDataContext projectDataContext,
								 IList<VistaComponenteRecurso> componentes,
								 IList<Recurso> recursos)
		{
			this.projectDataContext = projectDataContext;
			this.componentes = componentes;
			this.recursos = recursos;
			this.enMemoria = true;
		}

		public IEnumerable<VistaTarea> TareasExplotadas { get; }

		#region IServicioExplosion Members

		public IList<TRecurso> ExplotarPlanDeEjecucion(List<Tarea> tareas, ParametrosDeExplosionArgs parametrosDeExplosion)
		{
			// Each Tarea is wrapped in a new VistaTarea, keeping the given order.
			return ExplotarPlanDeEjecucion(tareas.Select(t => new VistaTarea(t)).ToList(), parametrosDeExplosion);
		}

		public IList<TRecurso> ExplotarPlanDeEjecucion(List<VistaTarea> tareas, ParametrosDeExplosionArgs parametrosDeExplosion)
		{
			return null;
		}

		public IList<TRecurso> ExplotarProgramaDeSuministros(List<Tarea> tareas, ParametrosDeExplosionArgs parametrosDeExplosion)
		{
			return ExplotarProgramaDeSuministros(tareas.Select(t => new VistaTarea(t)).ToList(), parametrosDeExplosion);			
		}

		public IList<TRecurso> ExplotarProgramaDeSuministros(List<VistaTarea> tareas, ParametrosDeExplosionArgs parametrosDeExplosion)
		{
			return null;
		}

		#endregion

		#region Metodos Privados

		/// <summary>
		/// Keys one price-unit entry per lowest-level row by IdTarea, with CantXCU as its quantity,
		/// merges exploded resources and their processed components while summing Cantidad and
		/// ImportePU, and joins price-unit entries back to rows by NumeroFila. Returns null when a
		/// Rubro entry sits under a key other than its own resource id.
		/// </summary>
		private IList<TRecurso> SeleccionarPreciosUnitarios(List<VistaTarea> tareas)
		{
			var minNivel = tareas.Where(r => r.NivelEdtRc != 99).Min(r => r.NivelEdtRc);

			IList<TRecurso> recursos = ExplotarPreciosUnitarios(tareas.Where(r => r.NivelEdtRc == minNivel));

			// ToDictionary throws ArgumentException when two of these rows share an IdTarea.
			var recursosProcesados = tareas.Where(r => r.NivelEdtRc == minNivel).Select(pu => (TRecurso)new RecursoAnalizado
			{
				Id = pu.IdTarea,
				NumeroFila = pu.NumeroFila,
				Cantidad = pu.CantXCU,
				NivelEstructura = pu.NivelEdtRc,
				Recurso = new ControlRecurso
				{
					Nombre = pu.Descripcion,
					Producto = true,
					TipoRecurso = TipoRecurso.PrecioUnitario,
					Id = pu.IdTarea,
				}
			}).ToDictionary(x => x.Id, x => x);

			foreach (var recurso in recursos)
			{
				if (recurso.ExplotarPU)
				{
					// Deferred: only quantities whose resource matches a price-unit entry survive,
					// each taking its NumeroFila, evaluated when Cantidades is next enumerated.
					recurso.Cantidades = recurso.Cantidades.Join(recursosProcesados.Values.Where(precioUnitario => precioUnitario.Recurso.TipoRecurso == TipoRecurso.PrecioUnitario), a => a.Recurso.Id, b => b.Recurso.Id, (a, b) => new { b.NumeroFila, a.Recurso }).Select(recursoProcesado => (TRecurso)new RecursoAnalizado
					{
						NumeroFila = recursoProcesado.NumeroFila,
						Recurso = recursoProcesado.Recurso
					});
				}
			}

			decimal factorSobreIndirecto = GetFsi();

			foreach (var recurso in recursos)
			{
				// Add throws ArgumentException when this resource id is already a key.
				recursosProcesados.Add(recurso.Recurso.Id, recurso);

				IEnumerable<TRecurso> recursoAProcesar = recurso.Cantidades.Where(r => r.Recurso.TipoRecurso != TipoRecurso.PrecioUnitario);

				ProcesadorRubrosService<TRecurso> service = new ProcesadorRubrosService<TRecurso>();

				recursoAProcesar = recursoAProcesar.Join(service.Procesar(recursoAProcesar, factorSobreIndirecto), a => a.Recurso.Id, b => b.Recurso.Id, (a, b) => new { b.Cantidad, b.ImportePU, b.Recurso })
					.Select(recursoProcesado => (TRecurso)new RecursoAnalizado
					{
						Cantidad = recursoProcesado.Cantidad,
						ImportePU = recursoProcesado.ImportePU,
						Recurso = recursoProcesado.Recurso
					});

				foreach (var recursoProcesado in recursoAProcesar)
				{
					int key = recursoProcesado.Recurso.Id;
					if (recursosProcesados.ContainsKey(key))
					{
						// Example: an entry at Cantidad 3 and ImportePU 30 meeting a processed row
						// of 2 and 20 becomes 5 and 50.
						recursosProcesados[key].Cantidad += recursoProcesado.Cantidad;
						recursosProcesados[key].ImportePU += recursoProcesado.ImportePU;
						continue;
					}
					recursosProcesados.Add(key, recursoProcesado);
				}
			}

			var excePuRubrosIds = recursosProcesados
				.Where(r => r.Key != r.Value.Recurso.Id && r.Value.Recurso.TipoRecurso == TipoRecurso.Rubro)
				.Select(r => r.Key);

			if (excePuRubrosIds.Any())
			{
				return null;
			}

			// The quantity multiplies the row's Cantidad by the entry's. Example: a row with
			// Cantidad 10 and an entry still holding CantXCU 0.5 give 5; ImportePU comes from the
			// row.
			var combinePUOtrosRecursos = recursosProcesados.Where(r => r.Value.Recurso.TipoRecurso == TipoRecurso.PrecioUnitario)
				.Join(tareas, a => a.Value.NumeroFila, b => b.NumeroFila, (a, b) => (TRecurso)new RecursoAnalizado
				{
					NumeroFila = a.Value.NumeroFila,
					Cantidad = b.Cantidad * a.Value.Cantidad,
					ImportePU = b.ImportePU,
					Recurso = a.Value.Recurso
				}).Union(recursosProcesados.Where(r => r.Value.Recurso.TipoRecurso != TipoRecurso.PrecioUnitario)
				.Select(rProcesado => rProcesado.Value));

			return combinePUOtrosRecursos.ToList();
		}

		/// <summary>
		/// Feeds each task's components, those whose TareaId equals its IdTarea and optionally only
		/// the selected contract indices, to a fresh strategy.
		/// </summary>
		private IList<TRecurso> ExplotarPreciosUnitarios(IEnumerable<VistaTarea> tareas)
		{
			IList<TRecurso> recursosAnalizados;

			foreach (var tarea in tareas)
			{
				var componentesPreciosUnitarios = componentes
					.Where(r => r.TareaId == tarea.IdTarea);

				if (ParametrosDeExplosion.ConMultiContratos && ParametrosDeExplosion.GetIndicesContratoSeleccionados().Any())
				{
					var indicescontrato = ParametrosDeExplosion.GetIndicesContratoSeleccionados();
						componentesPreciosUnitarios = componentesPreciosUnitarios
						.Where(r => indicescontrato.Contains(r.IndiceContrato));

				}

				var explosionRecursos = SeleccionarTipoDeExplosion(ParametrosDeExplosion.TipoExplosion);
				foreach (var componentePu in componentesPreciosUnitarios)
				{
					explosionRecursos.Explosionar(componentePu);
				}
			}
			// Outside Multicontrato the result is built by SeleccionarPreciosUnitarios from every
			// price-unit row of the loaded plan, not only from the tasks given.
			recursosAnalizados = ParametrosDeExplosion.TipoExplosion != TipoDeExplosion.Multicontrato ? SeleccionarPreciosUnitarios(planDeEjecucion.Where(r => r.TipoRecurso == TipoRecurso.PrecioUnitario).ToList()) : null;

			return recursosAnalizados.Where(r => r.Cantidad > 0).ToList();
		}

		/// <summary>
		/// Multicontrato gets the contract-aware strategy with the full parameters and project id;
		/// other types get ExplosionRecursos with the multi-contract flag only.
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
			// Returns in test mode or while no plan is loaded; otherwise rebuilds
			// preciosUnitarios, componentes and recursos.
			if (enMemoria || planDeEjecucion == null)
				return;

			var listaOrdenada = planDeEjecucion.Where(r => r.TipoRecurso == TipoRecurso.PrecioUnitario).ToList();

			this.preciosUnitarios = listaOrdenada;

			this.componentes = new List<VistaComponenteRecurso>(this.projectDataContext.PreciosUnitarios_getComponentes());

			decimal factorSobreIndirecto = GetFsi();

			ProcesadorRubrosService<Recurso> serviceProc = new ProcesadorRubrosService<Recurso>();

			this.recursos = serviceProc.Procesar(this.componentes, factorSobreIndirecto);

			// Price-unit rows whose Codigo matches one of three fixed codes, compared in lower
			// case, are set aside; a null Codigo makes ToLower throw NullReferenceException.
			var excepcionesId = this.preciosUnitarios
				.Where(
					r =>
						r.Codigo.ToLower() == "XXX".ToLower() ||
						r.Codigo.ToLower() == "SCxx".ToLower() ||
						r.Codigo.ToLower() == "SNC".ToLower())
				.Select(r => r.IdTarea);

			IList<int> idPrecios = this.preciosUnitarios.Where(t => !excepcionesId.Contains(t.IdTarea))
				.Select(t => t.IdTarea)
				.ToList();

			listaOrdenada = listaOrdenada.Where(r => idPrecios.Contains(r.IdTarea)).ToList();

			// If every price unit was set aside, those rows are processed instead.
			if (!listaOrdenada.Any())
				listaOrdenada =
					planDeEjecucion.Where(r => excepcionesId.Contains(r.IdTarea)).ToList();

			List<ToProcess> recursosProcesados = new List<ToProcess>();

			foreach (VistaTarea pu in listaOrdenada)
			{
				var componentesPorPU = this.componentes.Where(r => r.TareaId == pu.IdTarea);

				// ParametrosDeExplosion is null when a constructor runs this, so no contract
				// filter applies then.
				if (ParametrosDeExplosion != null && ParametrosDeExplosion.ConMultiContratos && ParametrosDeExplosion.GetIndicesContratoSeleccionados().Any())
				{
					var indicescontrato = ParametrosDeExplosion.GetIndicesContratoSeleccionados();
						componentesPorPU = componentesPorPU.Where(r => indicescontrato.Contains(r.IndiceContrato));
				}

				// Root entries carry -1 as parent id and the row's Cantidad.
				recursosProcesados.Add(new ToProcess(pu.IdTarea, -1, pu.Cantidad, componentesPorPU.ToList()));

				// Each resource whose CONTRATOID equals this row's IdTarea takes the row's
				// Cantidad, overwriting any earlier value. Example: a row with IdTarea 15 and
				// Cantidad 12 sets 12 on each resource with CONTRATOID 15.
				this.recursos.Where(r => r.CONTRATOID == pu.IdTarea).ToList().ForEach(r=>r.Cantidad= pu.Cantidad);

			}
			//lo se puede procesar solo componentes de recursos, hay que procesar lo que genera el cu y sus hijos
			//ya que CostosIndirectos genera un servicio que depende de un cu

			var componenteIdTareaId = this.preciosUnitarios.Select(t => t.IdTarea).ToList();

			// This is a work list. Any entry whose components point at another price-unit id gets
			// one child entry per referenced price unit, and the parent keeps its own resources.
			// The loop ends only when no remaining component references a price-unit id, so every
			// basic resource is reached through nested price units.
			while (recursosProcesados.Any(ra => ra.Componentes.Any(r => componenteIdTareaId.Contains(r.RecursoId))))
			{
				var procesados = recursosProcesados.FirstOrDefault(ra => ra.Componentes.Any(r => componenteIdTareaId.Contains(r.RecursoId)));
				if (procesados == null)
					break;

				var recursosNOPts = procesados.Componentes.Where(x => componenteIdTareaId.Contains(x.RecursoId)).ToList();

				var recursosPTs = preciosUnitarios.Where(x => recursosNOPts.Select(y => y.RecursoId).Contains(x.IdTarea)).ToList();

				foreach (var pu in recursosPTs)
				{
					IList<VistaComponenteRecurso> componentesPorPU = this.componentes.Where(r => r.TareaId == pu.IdTarea).ToList();

					if (ParametrosDeExplosion != null && ParametrosDeExplosion.ConMultiContratos && ParametrosDeExplosion.GetIndicesContratoSeleccionados().Any())
					{
						var indicescontrato = ParametrosDeExplosion.GetIndicesContratoSeleccionados();
						componentesPorPU = componentesPorPU.Where(r => indicescontrato.Contains(r.IndiceContrato)).ToList();
					}

					ProcesadorRubrosService<Recurso> service = new ProcesadorRubrosService<Recurso>();
					// A child records the nested price unit's id, the parent's task id and the
					// quantity of the parent's first component pointing at it. Example: a
					// component pointing at 7 with Cantidad 2.5 queues an entry for 7 with
					// quantity 2.5.
					ToProcess registroProcesadoTempo=new ToProcess(pu.IdTarea,
						procesados.TareaId,
						procesados.Componentes.Where(x=> x.RecursoId==pu.IdTarea).First().Cantidad,
						service.Procesar(componentesPorPU , factorSobreIndirecto));

					recursosProcesados.Add(registroProcesadoTempo);
				}

				// The parent is replaced only after its children are queued, so the Any check above
				// still sees work that remains; its resources stay, with no component left to expand.
				recursosProcesados[recursosProcesados.IndexOf(procesados)] = new ToProcess(procesados.TareaId, procesados.PadreId, procesados.Cantidad, procesados.Recursos);
			}

			// The final resource list is the flat union of every processed entry's resources.
			// Price-unit rows are dropped, leaving only basic resources, each once.
			this.recursos = recursosProcesados.Select(r => r.Recursos.Where(recurso => TipoRecurso.PrecioUnitario != recurso.TipoRecurso)).SelectMany(r => r.ToList())
				.GroupBy(recurso => recurso.Id).Select(recursos => recursos.First()).ToList();
		}

		void CalcularTotalesDeRecursos(ref List<TRecurso> recursosAnalizados, List<TipoRecurso> recursosAdmitidos)
		{

		}

		static bool ValidarRenglonesDePresupuesto(IEnumerable<VistaTarea> tareas)
		{
			return true;
		}

		/// <summary>
		/// Derives one factor from the first contract's type and stays 1 with no contracts or any
		/// other type.
		/// </summary>
		private decimal GetFsi()
		{
			decimal _fsi = 1;
			bool conMultiContratos = ParametrosDeExplosion != null && ParametrosDeExplosion.ConMultiContratos;
			//preguntar tipo de contrato unitario y suma alzada
			if (this.projectDataContext.Contratos.Any() && this.projectDataContext.Contratos.First().TipoContrato == TipoContrato.PrecioUnitario)
			{
				var listaPreciosUnitariosAprovisionables = this.projectDataContext.PreciosUnitarios_ObtenerAprovisionables(conMultiContratos);
				// Example: direct cost 800 over a cost of 1000 gives 1 / 0.8 = 1.25.
				_fsi = 1 / (listaPreciosUnitariosAprovisionables.Sum(setting => setting.CostoDirecto) / (decimal)listaPreciosUnitariosAprovisionables.Sum(parametrosEmpresa => parametrosEmpresa.Costo));

			}
			else
				if (this.projectDataContext.Contratos.Any() && this.projectDataContext.Contratos.First().TipoContrato == TipoContrato.SumaAlzada)
			{
				double costot = this.projectDataContext.PreciosUnitarios_getComponentes().Sum(parametrosEmpresa => parametrosEmpresa.Costo);
				double costoDirecto = this.projectDataContext.ComponentesDeContratum.Where(
					r => r.Componente.Material && r.Componente.TipoRecurso != TipoRecurso.BB).Sum(r => r.Costo);

				// Example: a material cost of 300, BB rows excluded, against 1000 of component
				// cost gives 0.7; a zero component cost throws DivideByZeroException.
				_fsi = 1 - ((decimal)costoDirecto / (decimal)costot);
			}
			else
					if (this.projectDataContext.Contratos.Any() && this.projectDataContext.Contratos.First().TipoContrato == TipoContrato.Mixto)
			{
				var listaPreciosUnitariosAprovisionables = this.projectDataContext.PreciosUnitarios_ObtenerAprovisionables(conMultiContratos);

				double costoTotalPU = this.projectDataContext.PreciosUnitarios_getComponentes().Sum(parametrosEmpresa => parametrosEmpresa.Costo);

				double costoDirectoPU = listaPreciosUnitariosAprovisionables.Sum(setting => setting.CostoDirecto);

				// Example: total 1000 and direct 400 give 1 / (400 / 600) = 1.5; equal totals make
				// the divisor zero and throw DivideByZeroException.
				_fsi = 1 / ((decimal)costoDirectoPU / ((decimal)costoTotalPU - (decimal)costoDirectoPU));
			}

			return _fsi;
		}

		/// <summary>
		/// Without a plan from the batch constructor, the Select in ExplotarComponentes throws
		/// ArgumentNullException.
		/// </summary>
		public IList<TRecurso> ExplotarContratos(List<ComponenteTarea> componentes, ParametrosDeExplosionArgs parametrosDeExplosion)
		{
			IList<TRecurso> recursosAnalizados;

			ParametrosDeExplosion = parametrosDeExplosion;

			recursosAnalizados = ExplotarComponentes(componentes);

			return recursosAnalizados;
		}

		private IList<TRecurso> ExplotarComponentes(IEnumerable<ComponenteTarea> componentes)
		{
			List<VistaTarea> plan = this.planDeEjecucion.Select(r => r).ToList();

			List<TRecurso> recursosAnalizados = new List<TRecurso>();

			// Parses the ';'-joined ids of IdFilaRecursoP and marks entries of the caller's
			// idFilas with -1, recounting shared ids after each mark. Example: {4, 7, 9} against
			// "7;9" becomes {-1, -1, 9} and returns true.
			Func<int[], VistaTarea, bool> buscarComponente =
				(idFilas, y) =>
				{
					bool seleccionado = false;
					int[] idFilasTarea = y.IdFilaRecursoP.Split(';').Select( c => Convert.ToInt32(c)).ToArray();
					for (int i = 0; i < idFilas.Intersect(idFilasTarea).Count(); i++)
					{
						seleccionado = true;
						idFilas[i] = -1;
					}
					return seleccionado;
				};


			// This order decides which duplicate survives, as later ones are skipped.
			foreach (var componente in componentes.OrderBy(r => r.ContratoId).ThenBy(r => r.PrecioUnitarioId))
			{
				IEnumerable<VistaTarea> tareas;
				// An Id of -1 locates the component by Codigo through price-unit rows; any other
				// Id finds resource rows by NumeroPresupuestal.
				if (componente.Componente.Id == -1)
				{
					// Only the lowest-level price units with this Codigo are used; First throws
					// InvalidOperationException when none exists.
					var tareasPU = plan.Where(r => r.TipoRecurso == TipoRecurso.PrecioUnitario && r.Codigo == componente.Codigo);
					var tareasAExplotar = tareasPU.Where(r=>r.NivelEdtRc == tareasPU.Min(x=>x.NivelEdtRc));
					var tareasOrdenadas = from hijos in GetChild(plan, tareasAExplotar.First().IdTarea)
										  orderby hijos.CostoMO
										  select hijos;

					if (tareasOrdenadas.Any(x => x.IdFilaRecursoP == string.Join(";", componente.IdFilas)))
					{
						// Matching is on the joined ids, so IdFilas {3, 8} matches "3;8"; the
						// climb starts at that row's IdTareaSuperior.
						var parent = GetParent(plan, tareasOrdenadas.First(x => x.IdFilaRecursoP == string.Join(";", componente.IdFilas)).IdTareaSuperior);
						// GetParent climbs to the outermost price unit. Its descendants are then
						// all expanded, not just the matched branch.
						foreach (var pu in parent)
						{
							//explosion contratos solo muestra materiales y no por fila
							foreach (var componentePu in GetChild(plan, pu.IdTarea))
							{
								// Example: CantXCU 4 and ImportePU 25 store 100 in the entry's
								// ImportePU; ManoDeObra adds CostoIndirecto and CostoMO.
								var recursosProcesado = new RecursosAnalizadosPorPu()
								{

									Recurso = new ControlRecurso()
									{
										Id = componentePu.IdTarea,
										Nombre = componentePu.ConceptoPresupuesto,
										TipoRecurso = componentePu.TipoRecurso,
										GeneraIVA = componentePu.GeneraIVA,
										Producto = componentePu.Producto,
										Monetario = componentePu.Monetario,
										Codigo = componentePu.Codigo,
										PrecioUnitario = componentePu.ImportePU,
										ManoDeObra = componentePu.CostoIndirecto + componentePu.CostoMO,
										Proveedor = componentePu.Proveedor,
										Material = componentePu.Material
									},
									Cantidad = componentePu.CantXCU,
									ImportePU = componentePu.CantXCU * componentePu.ImportePU
									,
									PorcentajeDeRecurso = 100
								};

								// Deduplication is by component row id, so once a component is
								// recorded, it is not added again.
								if (!recursosAnalizados.Exists(r => r.Recurso.Id == componentePu.IdTarea))
								{

									// Records the outermost price unit returned by GetParent.
									recursosProcesado.PrecioUnitarioId = pu.IdTarea;
									recursosAnalizados.Add((TRecurso)(RecursoAnalizado)recursosProcesado);
								}
							}
						}
					}
				}
				else
				{
					var id = componente.Componente.Id;

					// Only the first matching row's ids are checked, and First throws
					// InvalidOperationException when no row has this NumeroPresupuestal.
					var tareasRecurso = plan.Where(
						r => r.TipoRecurso != TipoRecurso.PrecioUnitario && r.NumeroPresupuestal == id).ToList();

					if (buscarComponente(componente.IdFilas, tareasRecurso.First()))
					{ 
						tareas = tareasRecurso;
					
						// A row whose Desglose equals the component's Codigo supplies the Codigo
						// recorded.
						var desglose = tareas.Where(r => r.Desglose == componente.Codigo).FirstOrDefault();
						
						var recurso = tareas.First();
						
						// Deduplication uses NumeroPresupuestal, which becomes the resource id.
						if (!recursosAnalizados.Exists(recurso1 => recurso1.Recurso.Id == recurso.NumeroPresupuestal))
						{
							var recursosProcesado = new RecursosAnalizadosPorPu()
							{

								Recurso = new ControlRecurso()
								{
									Id = recurso.NumeroPresupuestal,
									Nombre = recurso.ConceptoPresupuesto,
									TipoRecurso = recurso.TipoRecurso,
									GeneraIVA = recurso.GeneraIVA,
									Producto = recurso.Producto,
									Monetario = recurso.Monetario,
									Codigo = desglose == null ? recurso.Codigo : desglose.Codigo,
									PrecioUnitario = recurso.ImportePU,
									ManoDeObra = recurso.CostoIndirecto + recurso.CostoMO,
									Proveedor = recurso.Proveedor,
									Material = recurso.Material
								},
								Cantidad = recurso.CantXCU,
								ImportePU = recurso.CantXCU * recurso.ImportePU
								,
								PorcentajeDeRecurso = 100
							};

							recursosProcesado.PrecioUnitarioId = tareas.First().IdTarea;
							recursosAnalizados.Add((TRecurso)(RecursoAnalizado)recursosProcesado);
						}

					}

				}
			}

			var listaDeRecursos = recursosAnalizados.Select(r => r.Recurso).ToList();

			var idsRecursosConMultiContrato = ParametrosDeExplosion.GetIndicesContratoSeleccionados();

			// Any selected contract index returns the matching index rows, skipping the
			// TipoDeMaterial filter. Example: Cantidad 3 and ImportePU 12 give 36.
			if (idsRecursosConMultiContrato.Any())
			{
				var ids = listaDeRecursos.Select(x => x.Id).ToList();

				var recursosConMultiContratos = this.projectDataContext.IndicesMulticontratos
					.Where(r => ids.Contains(r.IdRecurso) && idsRecursosConMultiContrato.Contains(r.IndiceContrato))
					.AsEnumerable()
					.Select(r => (TRecurso)new RecursoAnalizado
					{
						Cantidad = (decimal)r.Cantidad,
						ImportePU = r.ImportePU * (decimal)r.Cantidad,
						Recurso = listaDeRecursos.First(e => e.Id == r.IdRecurso)
					})
					.ToList();

				return recursosConMultiContratos;
			}

			var recursosPorMaterialProducto = new List<TRecurso>();

			// Any TipoDeMaterial other than Producto or Material leaves this list empty, and so
			// the result.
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

			var recursosConMultiContratosPPM = this.projectDataContext.IndicesMulticontratos
				.Where(r => recursosMultiContratoPorMaterialProducto.Contains(r.IdRecurso))
				.AsEnumerable()
				.Select(r => (TRecurso)new RecursoAnalizado
				{
					Cantidad = (decimal)r.Cantidad,
					ImportePU = r.ImportePU * (decimal)r.Cantidad,
					Recurso = listaDeRecursos.First(e => e.Id == r.IdRecurso)
				})
				.ToList();

			return recursosConMultiContratosPPM;
		}

		/// <summary>
		/// Product rows with a positive NumeroPresupuestal directly under id come first, then those
		/// under each price-unit child below level 99; a cycle in IdTareaSuperior would recurse
		/// until the stack overflows.
		/// </summary>
		private List<VistaTarea> GetChild(List<VistaTarea> plan, int id)
		{
			return plan.Where(x => x.IdTareaSuperior == id && x.TipoRecurso != TipoRecurso.PrecioUnitario && x.Producto && x.NumeroPresupuestal > 0)
				.Concat(plan.Where(x => x.IdTareaSuperior == id && x.TipoRecurso == TipoRecurso.PrecioUnitario && x.NivelEdtRc < 99)
					.SelectMany(y => GetChild(plan, y.IdTarea)))
				.ToList();
		}

		/// <summary>
		/// Climbs while the row is a price unit below level 99 with a nonzero IdTareaSuperior and
		/// returns the outermost price unit; a price unit whose IdTareaSuperior is 0 returns
		/// itself.
		/// </summary>
		private List<VistaTarea> GetParent(List<VistaTarea> plan, int parentId)
		{
			var superiores = plan.Where(x => x.IdTarea == parentId && x.TipoRecurso == TipoRecurso.PrecioUnitario && x.NivelEdtRc < 99 && x.IdTareaSuperior != 0)
				.SelectMany(y => GetParent(plan, y.IdTareaSuperior))
				.ToList();
			if (superiores.Any())
				return superiores;
			return plan.Where(x => x.IdTarea == parentId && x.TipoRecurso == TipoRecurso.PrecioUnitario).ToList();
		}

		#endregion
	}
}
