using System;
using System.Linq;
using Opus.Control.Domain.Bodega;
using JalreRex.Data;
using Opus.Control.Domain;
using System.Collections.Generic;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.OrdenesDeTrabajo;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Implementation;
using Opus.Control.Domain.ExplosionDeRecursos;

namespace Opus.Control.Aplicacion.Services.Bodega
{
	/// <summary>
	/// Clase que contiene los métodos necesarios para actualizar los consumos de materailes en las tareas.
	/// </summary>
	public class CantidadesDeSalidaEnTareaService
	{
		private readonly ProjectDataContext projectDataContext;
		private readonly RepositorioBodega repositorioBodega;

		/// <summary>
		/// Constructor de la clase
		/// </summary>
		/// <param name="context">Contexto en que se usará</param>
		public CantidadesDeSalidaEnTareaService(ProjectDataContext context)
		{
			this.projectDataContext = context;
			// This must run after the context is stored, because the initialization reads from it.
			this.InicializaConsumoMateriales();
			this.repositorioBodega = new RepositorioBodega(context);
		}

		/// <summary>
		/// Establece el valor inicial para el consumo de materiales en las tareas.
		/// </summary>
		private void InicializaConsumoMateriales()
		{
			var tareas =
				from t in projectDataContext.GetAll<Tarea>()
				where t.ConsumoMateriales.Codigo == null 
				select t;
			// A LINQ query is never null, so only the loop matters here.
			if(tareas != null)
				foreach (var tarea in tareas)
				{
					// Any task without a materials-consumption resource gets the "CONSMAT"
					// resource. First() throws if that resource does not exist.
					tarea.ConsumoMateriales =
						projectDataContext.GetAll<RecursoDeConsumo>().Where(r => r.Codigo == "CONSMAT").First();
				}
		}

		/// <summary>
		///  Actualiza el consumo de materiales en la tarea con los valores devueltos por el orígen asociado al documento.
		///  Los documentos, salidas por consumo deberán estar asociados con (almacén:consumo materiales), a los contratos
		///  siempre habrá una referencia (Obra:(Contrato) y las ordenes de trabajo deben poseer un "orígen" de (Obra:(Tarea)
		/// </summary>
		/// <param name="documento">Documento a procesar, las salidas del mismo intentarán explotar los orígenes</param>
		public void ActualizaConusmoMaterialesEnTarea(DocumentoDeBodega documento)
		{
			// A single document is charged with the defaults, so its amounts are also added to the
			// tasks' actual cost.
			CalculaImportesSalidaPorTarea(new List<DocumentoDeBodega> { documento });
		}

		/// <summary>
		/// Calcula y devuelve los importes pagados en el periodo por componente movido
		/// </summary>
		/// <param name="documentos">Lista de documentos emitidos</param>
		/// <param name="soloSuministros">indica si se deben calcular solo las salidad que sean suministros</param>
		/// <param name="acumular">Indica si los valores de retorno serán acumulativos o no</param>
		/// <returns>Diccionario en cuya llave se encuentra el componente, y se retornan un importe</returns>
		public Dictionary<Tarea, decimal> CalculaImportesSalidaPorTarea(IList<DocumentoDeBodega> documentos, bool soloSuministros = false, bool acumular = true)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			// Every document is charged by the contract type of the first document's project, so
			// all documents passed in are expected to belong to the same project; an empty list
			// makes First() throw.
			var proyecto = documentos.Select(d => d.Proyecto).First();
			Action<KeyValuePair<Tarea, decimal>> sumaModificadas = m =>
				{
					// The returned dictionary always receives the amount, while the task totals
					// change only when acumular is true.
					modificadas.Sumar(m);
					if (acumular)
					{
						// Actual cost is kept in hundredths as an int, and the cast truncates
						// toward zero: 12.345 becomes 1234 and -0.019 becomes -1.
						m.Key.ImporteReal += (int) (m.Value*100);
						m.Key.ConsumoMateriales.ImporteReal += (int) (m.Value*100);
					}
				};
			// These paths already update the task totals themselves, so only the amount is added.
			Action<KeyValuePair<Tarea, decimal>> sumaSoloModificadas = m => modificadas.Sumar(m);
			foreach (var documento in documentos)
			{
				// Only documents whose warehouse movement type is "SC" are charged; any other
				// document adds nothing.
				if (documento.Almacen.TipoDeMovimiento.Codigo == "SC")
				{
					// The codes are distinct, so at most one of these branches runs for a given
					// project, and an unknown code charges nothing.
					if (proyecto.TipoDeContrato.Codigo == "<C")
					{
						ActualizaConsumoMaterialesEnTareaPorContratoTarea(documento, acumular).ForEach(sumaSoloModificadas);
					}
					if (proyecto.TipoDeContrato.Codigo == "<OT")
					{
						ActualizaConsumoMaterialesEnTareaPorOrdenTrabajo(documento, soloSuministros).ForEach(
							sumaSoloModificadas);
					}
					if (proyecto.TipoDeContrato.Codigo == "<CA")
					{
						ActualizaConsumoMaterialesEnTareaPorContratista(documento, soloSuministros).ForEach(
							sumaModificadas);
					}
					if (proyecto.TipoDeContrato.Codigo == "<CP")
					{
						ActualizaConsumoMaterialesEnTareaPorContrato(documento, soloSuministros).ForEach(
							sumaSoloModificadas);
					}
					if (proyecto.TipoDeContrato.Codigo == "<AG")
					{
						ActualizaConsumoMaterialesEnTareaPorAgrupador(documento, soloSuministros).ForEach(sumaSoloModificadas);
					}
				}
			}
			return modificadas;
		}

		/// <summary>
		/// Calcula y devuelve los importes pagados por componente movido
		/// </summary>
		/// <param name="documentos">Lista de documentos emitidos</param>
		/// <param name="soloSuministros">indica si se deben calcular solo las salidad que sean suministros</param>
		/// <returns>Diccionario en cuya llave se encuentra el componente, y se retornan un importe</returns>
		public Dictionary<Tarea, decimal> ObtenerImportesSalidaPorTarea(
			IList<DocumentoDeBodega> documentos, bool soloSuministros = false)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			var proyecto = documentos.Select(d => d.Proyecto).First();
			// This overload only reports amounts and never touches task totals.
			Action<KeyValuePair<Tarea, decimal>> sumaModificadas = m => modificadas.Sumar(m);
			foreach (var documento in documentos)
			{
				if (documento.Almacen.TipoDeMovimiento.Codigo == "SC")
				{
					if (proyecto.TipoDeContrato.Codigo == "<C")
					{
						ObtenerConsumoMaterialesEnTareaPorContratoTarea(documento, soloSuministros).ForEach(
							sumaModificadas);
					}
					if (proyecto.TipoDeContrato.Codigo == "<OT")
					{
						ObtenerConsumoMaterialesEnTareaPorOrdenTrabajo(documento, soloSuministros).ForEach(
							sumaModificadas);
					}
					if (proyecto.TipoDeContrato.Codigo == "<CA")
					{
						ObtenerConsumoMaterialesEnTareaPorContratista(documento, soloSuministros).ForEach(
							sumaModificadas);
					}
					if (proyecto.TipoDeContrato.Codigo == "<CP")
					{
						ObtenerConsumoMaterialesEnTareaPorContrato(documento, soloSuministros).ForEach(sumaModificadas);
					}
					if (proyecto.TipoDeContrato.Codigo == "<AG")
					{
						ObtenerConsumoMaterialesEnTareaPorAgrupador(documento, soloSuministros).ForEach(
							sumaModificadas);
					}
				}
			}
			return modificadas;
		}


		/// <summary>
		/// Obtiene el diccionario que contiene las tareas y los importes y si es de contrato el importe del origen como tarea
		/// </summary>
		/// <param name="documento">Documento de entrada</param>
		/// <returns>Los importes por tarea</returns>
		private Dictionary<Tarea, decimal> ActualizaConsumoMaterialesEnTareaPorContratoTarea(
			DocumentoDeBodega documento, bool acumular)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			// Only documents whose origin is a ComponenteTarea are charged. Any other origin
			// returns an empty dictionary.
			var componente = documento.Origen as ComponenteTarea;
			if (componente != null)
			{
				var tarea = componente.ComponenteDeContrato.Tarea;
				var importe = documento.CantidadTotal();
				modificadas.Sumar(tarea, importe);
				if (acumular)
				{
					// Quantity, not value, is charged here, in hundredths, and only when acumular
					// is true.
					tarea.ImporteReal += (int) (importe*100);
					tarea.ConsumoMateriales.ImporteReal += (int) (importe*100);
				}
			}
			return modificadas;
		}

		/// <summary>
		/// Obtiene el diccionario que contiene las tareas y los importes y si es de contrato el importe del origen como tarea
		/// </summary>
		/// <param name="documento">Documento de entrada</param>
		/// <returns>Los importes por tarea</returns>
		private Dictionary<Tarea, decimal> ObtenerConsumoMaterialesEnTareaPorContratoTarea(
			DocumentoDeBodega documento, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			var componente = documento.Origen as ComponenteTarea;
			if (componente != null)
			{
				var tarea = componente.ComponenteDeContrato.Tarea;
				var importe = documento.CantidadTotal();
				modificadas.Sumar(tarea, importe);
			}
			return modificadas;
		}

		/// <summary>
		/// Obtiene el diccionario que contiene las tareas y los importes y si la salida es contra OT, cargará las salidas a las taeras a través 
		/// de la OT
		/// </summary>
		/// <param name="documento">Documento de entrada</param>
		/// <returns>Los importes por tarea</returns>
		private Dictionary<Tarea, decimal> ActualizaConsumoMaterialesEnTareaPorOrdenTrabajo(
			DocumentoDeBodega documento, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			var salidas =
				from m in documento.Movimientos
				where m.TipoDeMovimiento.Clave == "S"
				select m;
			if (salidas != null && salidas.Any())
			{
				// The explosion covers all of the project's work-order material components, and
				// not only those named by this document.
				var explosiones = ObtenerExplosiones(new List<ComponenteTareaOrdenDeTrabajo>(salidas.First().Proyecto.OT2ComponenteMaterial()));
				salidas.ForEach(salida => {
					var componentes = explosiones.Keys.SelectMany(k => k.ComponenteMateriales(Comparar.ComponenteConRecursoAnalizado(salida))).ToList();
					componentes.ForEach(componente =>
						{
							// Every contract task reached from the explosion must have a component
							// with the exit's resource code, or First() throws.
							var contrato = componente.Contrato.Tarea.ComponentesDeContrato.Where(c => c.Recurso.Codigo == salida.Recurso.Codigo).First();
							var importe = (contrato.PrecioBase*salida.CantidadTotal());
							// The amount is computed in every case, but it is only charged when
							// all exits are wanted or the prices match.
							if (!soloSuministros || contrato.PrecioBase == salida.PrecioIndirecta)
							{
								modificadas.Sumar(componente.ComponenteDeTarea.Tarea, importe);
								// This path always adds to the task's cost. The acumular flag does
								// not reach this method.
								componente.ComponenteDeTarea.Tarea.ImporteReal += (int)(importe * 100);
								componente.ComponenteDeTarea.Tarea.ConsumoMateriales.ImporteReal += (int)(importe * 100);
							}
						});

				});
			}
			return modificadas;
		}


		/// <summary>
		/// Determina el importe aplicable a las tareas asociadas a la explosión de recursos.
		/// </summary>
		private Dictionary<Tarea, decimal> ObtenerConsumoMaterialesEnTareaPorOrdenTrabajo(
			DocumentoDeBodega documento, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			var salidas =
				from m in documento.Movimientos
				where m.TipoDeMovimiento.Clave == "S"
				select m;
			if (salidas != null && salidas.Any())
			{
				var explosiones = ObtenerExplosiones(new List<ComponenteTareaOrdenDeTrabajo>(salidas.First().Proyecto.OT2ComponenteMaterial()));
				foreach (var salida in salidas)
				{
					var componentes = explosiones.Keys.SelectMany(k => k.ComponenteMateriales(Comparar.ComponenteConRecursoAnalizado(salida))).ToList();
					foreach (var componente in componentes)
					{
						var contrato = componente.Contrato.Tarea.ComponentesDeContrato.Where(c => c.Recurso.Codigo == salida.Recurso.Codigo).First();
						var importe = (contrato.PrecioBase * salida.CantidadTotal());
						if (!soloSuministros || contrato.PrecioBase == salida.PrecioIndirecta)
						{
							modificadas.Sumar(componente.ComponenteDeTarea.Tarea, importe);
						}
					}
				}
			}
			return modificadas;
		}


		/// <summary>
		/// Obtiene los consumos de materiales distribuidos en tareas cuando el origen es contrato, es la manera directa, pues son apartadas en el contrato.
		/// </summary>
		/// <param name="documento">Documento de </param>
		private Dictionary<Tarea, decimal> ActualizaConsumoMaterialesEnTareaPorContrato(
			DocumentoDeBodega documento, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			var origen = documento.Origen as OrdenDeTrabajo;
			// A work order with no contract charges nothing.
			if (origen != null && origen.Contrato !=null)
			{
				var salidas =
					from m in documento.Movimientos
					where m.TipoDeMovimiento.Clave == "S"
					select m;
				if (salidas != null && salidas.Any())
				{
					var contrato = origen.Contrato;
					ActualizaConsumoMaterialesEnTareaPorContrato(contrato, new List<MovimientoDeBodega>(salidas), soloSuministros).ForEach
						(m =>
							{
								modificadas.Sumar(m);
								// Here the task's ImporteReal is assigned, not incremented, so any
								// amount it held before is replaced.
								m.Key.ImporteReal = (int) (m.Value*100);
								m.Key.ConsumoMateriales.ImporteReal = (int) (m.Value*100);
							});
				}
			}
			return modificadas;
		}

		/// <summary>
		/// Obtiene los consumos de materiales distribuidos en tareas cuando el origen es contrato, es la manera directa, pues son apartadas en el contrato.
		/// </summary>
		/// <param name="documento">Documento que originó los componentes de salida.</param>
		private Dictionary<Tarea, decimal> ObtenerConsumoMaterialesEnTareaPorContrato(
			DocumentoDeBodega documento, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			// ObtenerSalidas returns an empty list for a document with no movements, so the next
			// check is enough.
			var salidas =ObtenerSalidas(documento);
			if (salidas != null && salidas.Any())
			{
				// Origen is the work order whose contract holds the components; any other origin,
				// or a work order with no contract, adds nothing.
				var origen = documento.Origen as OrdenDeTrabajo;
				if (origen != null && origen.Contrato != null)
					ObtenerConsumoMaterialesEnTareaPorContrato(origen.Contrato, salidas, soloSuministros).ForEach
						(m => modificadas.Sumar(m)
							);
			}
			return modificadas;
		}

		/// <summary>
		/// Obtiene las salidas asociadas a un documento, no arroja excepciones.
		/// </summary>
		/// <param name="documento">Documento quer emitió los movimientos a obtener</param>
		/// <returns>Si no existen salidad o no se pudo obtener, un colección de elementos vacía.</returns>
		private IList<MovimientoDeBodega> ObtenerSalidas(DocumentoDeBodega documento)
		{
			List<MovimientoDeBodega> salidas= new List<MovimientoDeBodega>();
			if (documento.Movimientos != null && documento.Movimientos.Any())
			{
				salidas.AddRange(
					from m in documento.Movimientos
					where m.TipoDeMovimiento.Clave == "S" 
					select m);
			}
			return salidas;
		}

		/// <summary>
		/// Obtiene los consumos de materiales distribuidos en tareas cuando el origen es contrato, es la manera directa, pues son apartadas en el contrato.
		/// </summary>
		/// <param name="contrato">Contrato al que pertenecen las salidas</param>
		/// <param name="salidas">Colección de salidas a explotar o calcular(o valorizar)</param>
		/// <param name="soloSuministros">Indica si se deben calcular solo las salidas que sean suministros</param>
		private Dictionary<Tarea, decimal> ActualizaConsumoMaterialesEnTareaPorContrato(
			Contrato contrato, IList<MovimientoDeBodega> salidas, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			salidas.ForEach(
				salida =>
					{
						var componentes = contrato.ComponenteDeContrato(Comparar.ComponenteDeContratoRecursoDeMovimientoDeBodega(salida));
						// With soloSuministros, only components whose base price equals the exit's
						// indirect price count, which also sets the divisor used on the next line.
						var componentesValidos = new List<ComponenteDeContrato>(componentes.Where(c => !soloSuministros || c.PrecioBase == salida.PrecioIndirecta));
						componentesValidos.ForEach(
							c => modificadas.Sumar(c.Tarea, (salida.CantidadTotal()/componentesValidos.Count + (c.PrecioIndirecta/ (c.PrecioIndirecta +c.PrecioDirecta))) * c.PrecioBase)
							);
						// This runs once per exit over the running totals, so after the last exit
						// each task's ImporteReal holds its full total in hundredths and replaces,
						// rather than adds to, any earlier value.
						modificadas.ForEach(
							r => { r.Key.ImporteReal = (int)(r.Value * 100); r.Key.ConsumoMateriales.ImporteReal = (int)(r.Value * 100); }
							);
					});
			return modificadas;
		}

		/// <summary>
		/// Obtiene los consumos de materiales distribuidos en tareas cuando el origen es contrato, es la manera directa, pues son apartadas en el contrato.
		/// </summary>
		/// <param name="contrato">Contrato al que pertenecen las salidas</param>
		/// <param name="salidas">Colección de salidas a explotar o calcular(o valorizar)</param>
		private Dictionary<Tarea, decimal> ObtenerConsumoMaterialesEnTareaPorContrato(
			Contrato contrato, IList<MovimientoDeBodega> salidas, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			salidas.ForEach(
				salida =>
				{
					var componentes = contrato.ComponenteDeContrato(Comparar.ComponenteDeContratoRecursoDeMovimientoDeBodega(salida));
					var componentesValidos = new List<ComponenteDeContrato>(componentes.Where(c => !soloSuministros || c.PrecioBase == salida.PrecioIndirecta));
					componentesValidos.ForEach(
						c => modificadas.Sumar(c.Tarea, (salida.CantidadTotal() / componentesValidos.Count + (c.PrecioIndirecta / (c.PrecioIndirecta + c.PrecioDirecta))) * c.PrecioBase)
						);
				});
			return modificadas;
		}

		/// <summary>
		/// Obtiene los consumos de materiales distribuidos en tareas cuando el origen es contratista, es a través de las ordenes de trabajo.
		/// </summary>
		/// <param name="documento">Documento que desea explotar y cargar los importes en las tareas.</param>
		/// <returns>Diccionario que indica las que han sido modificadas.</returns>
		private Dictionary<Tarea, decimal> ActualizaConsumoMaterialesEnTareaPorContratista(
			DocumentoDeBodega documento, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			// The document's origin must be the contractor, a Propietario. Otherwise nothing is
			// charged.
			var contratista = documento.Origen as Propietario;
			if (contratista != null)
			{
				var salidas =
						from m in documento.Movimientos
						where m.TipoDeMovimiento.Clave == "S"
						select m;
				if (salidas != null && salidas.Any())
				{
					var projecto = documento.Proyecto;
					var componentes = new List<ComponenteDeContrato>();
					foreach(var salida in salidas)
					{
						// With soloSuministros, a component also needs its base price to equal the
						// exit's indirect price.
						if (soloSuministros)
							componentes.AddRange(projecto.ComponenteContratistaPorPrecioBase(contratista, m =>
								m.ConsumoMateriales && (m.ComponenteDeContrato.Recurso == salida.Recurso)
								&& (m.ComponenteDeContrato.PrecioBase == salida.PrecioIndirecta)));
						else
							componentes.AddRange(projecto.ComponenteContratistaPorPrecioBase(contratista, m =>
								m.ConsumoMateriales && m.ComponenteDeContrato.Recurso == salida.Recurso));
					}
					// The whole document amount is split evenly across every matched component,
					// not per exit. For example, 300 over 3 components gives 100 each. A component
					// matched by two exits is counted twice. When nothing matches, ForEach does
					// not run, so there is no division by zero.
					componentes.ForEach(c => modificadas.Sumar(c.Tarea, documento.ImporteTotal()/componentes.Count));
				}
			}
			return modificadas;
		}


		/// <summary>
		/// Obtiene los consumos de materiales distribuidos en tareas cuando el origen es contratista, es a través de las ordenes de trabajo.
		/// </summary>
		/// <param name="documento">Documento que desea explotar y cargar los importes en las tareas.</param>
		/// <returns>Diccionario que indica las que han sido modificadas.</returns>
		private Dictionary<Tarea, decimal> ObtenerConsumoMaterialesEnTareaPorContratista(
			DocumentoDeBodega documento, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			var contratista = documento.Origen as Propietario;
			if (contratista != null)
			{
				var salidas =
						from m in documento.Movimientos
						where m.TipoDeMovimiento.Clave == "S"
						select m;
				if (salidas != null && salidas.Any())
				{
					var projecto = documento.Proyecto;
					var componentes = new List<ComponenteDeContrato>();
					foreach (var salida in salidas)
					{
						if (soloSuministros)
							componentes.AddRange(projecto.ComponenteContratistaPorPrecioBase(contratista, m =>
								m.ConsumoMateriales && (m.ComponenteDeContrato.Recurso == salida.Recurso)
								&& (m.ComponenteDeContrato.PrecioBase == salida.PrecioIndirecta)));
						else
							componentes.AddRange(projecto.ComponenteContratistaPorPrecioBase(contratista, m =>
								m.ConsumoMateriales && m.ComponenteDeContrato.Recurso == salida.Recurso));
					}
					componentes.ForEach(c => modificadas.Sumar(c.Tarea, documento.ImporteTotal() / componentes.Count));
				}
			}
			return modificadas;
		}


		/// <summary>
		/// Obtiene los consumos de materiales distribuidos en tareas cuando el origen es agrupador de contratos, es a través de los contratos.
		/// </summary>
		/// <param name="documento">Documento que desea explotar los contratos del agrupador</param>
		/// <returns>Diccionario que indica las que han sido modificadas.</returns>
		private Dictionary<Tarea, decimal> ActualizaConsumoMaterialesEnTareaPorAgrupador(
			DocumentoDeBodega documento, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			// Only documents whose origin is a contract group are handled here.
			var agrupador = documento.Origen as Agrupador;
			if (agrupador != null)
			{
				var salidas =
					from m in documento.Movimientos
					where m.TipoDeMovimiento.Clave == "S"
					select m;
				if (salidas != null && salidas.Any())
				{
					var contratos = new List<Contrato>(agrupador.Contratos);
					// Each exit goes to the first contract in the group that has a component for
					// its resource. An exit whose resource is in none of them makes Find return
					// null, and the call then fails.
					salidas.ForEach(salida => ActualizaConsumoMaterialesEnTareaPorContrato(contratos.Find(c => c.ComponenteDeContrato(Comparar.ComponenteDeContratoRecursoDeMovimientoDeBodega(salida)).Any()), new List<MovimientoDeBodega> { salida }, soloSuministros).ForEach
						(m =>
						{
							modificadas.Sumar(m);
							// The assignment uses the running total from modificadas, so later
							// exits for the same task overwrite the value with a larger sum.
							m.Key.ImporteReal = (int)(m.Value * 100);
							m.Key.ConsumoMateriales.ImporteReal = (int)(m.Value * 100);
						})
					);
				}
			}
			return modificadas;
		}

		/// <summary>
		/// Obtiene los consumos de materiales distribuidos en tareas cuando el origen es agrupador de contratos, es a través de los contratos.
		/// </summary>
		/// <param name="documento">Documento que desea explotar los contratos del agrupador</param>
		/// <returns>Diccionario que indica las que han sido modificadas.</returns>
		private Dictionary<Tarea, decimal> ObtenerConsumoMaterialesEnTareaPorAgrupador(
			DocumentoDeBodega documento, bool soloSuministros)
		{
			var modificadas = new Dictionary<Tarea, decimal>();
			var agrupador = documento.Origen as Agrupador;
			if (agrupador != null)
			{
				var salidas =
					from m in documento.Movimientos
					where m.TipoDeMovimiento.Clave == "S"
					select m;
				if (salidas != null && salidas.Any())
				{
					var contratos = new List<Contrato>(agrupador.Contratos);
					salidas.ForEach(salida => ObtenerConsumoMaterialesEnTareaPorContrato(contratos.Find(c => c.ComponenteDeContrato(Comparar.ComponenteDeContratoRecursoDeMovimientoDeBodega(salida)).Any()), new List<MovimientoDeBodega> { salida }, soloSuministros).ForEach
						(m => modificadas.Sumar(m))
					);
				}
			}
			return modificadas;
		}



		/// <summary>
		/// Obtiene la explosión de recursos correspondientes a los componentes de la OT.
		/// </summary>
		/// <param name="tareas">Lista de tareas a explotar</param>
		[Obsolete("Utilizar el método que tiene una lista de tareas como parámetro")]
		private Dictionary<Tarea, IList<RecursoAnalizado>> ObtenerExplosiones(
			IList<ComponenteTareaOrdenDeTrabajo> tareas)
		{
			var explosiones = new Dictionary<Tarea, IList<RecursoAnalizado>>();
			// A task named by several components is exploded only once.
			tareas.ForEach(componente => { if (!explosiones.ContainsKey(componente.ComponenteDeTarea.Tarea)) explosiones.Add(componente.ComponenteDeTarea.Tarea, componente.ComponenteDeTarea.Tarea.Explosion(projectDataContext)); });
			return explosiones;
		}

		/// <summary>
		/// Obtiene la explosión de recursos correspondientes a los componentes de la OT.
		/// </summary>
		/// <param name="tareas">Lista de tareas a explotar</param>
		private Dictionary<Tarea, IList<RecursoAnalizado>> ObtenerExplosiones(
			IEnumerable<Tarea> tareas)
		{
			var explosiones = new Dictionary<Tarea, IList<RecursoAnalizado>>();
			if(tareas != null)
				tareas.ForEach(tarea => explosiones.Add(tarea, tarea.Explosion(projectDataContext)) );
			return explosiones;
		}


		/// <summary>
		/// Determina que salida del documento pertenece a dicha tarea y suma su importe de salida e importe precio real.
		/// </summary>
		/// <param name="claveRecurso">Recurso a analizar</param>
		/// <param name="explosiones">La explosión asociada</param>
		/// <param name="modificadas">diccionario de resultado a actualizar</param>
		/// <param name="importeSalida">Importe de salida del material</param>
		/// <param name="importePrecioReal">Importe de precio real a consumiar</param>
		/// <param name="soloSuministros">Bandera que indica que se manejan solo los suministros en los consumos</param>
		private void DeterminaIncidenciaEnTarea(string claveRecurso,
		                                        Dictionary<Tarea, IList<RecursoAnalizado>> explosiones,
		                                        Dictionary<Tarea, decimal> modificadas, decimal importeSalida,
		                                        decimal importePrecioReal, bool soloSuministros)
		{
			// Each task's share of an exit is weighted by its ATraslapado for the resource. For
			// example, weights 1 and 3 (total 4) split an amount of 100 into 25 and 75.
			var total = explosiones.Sum(par => par.Value.Where(x => x.Clave == claveRecurso).Sum(x => x.ATraslapado));
			var modificadasDelRecurso = new Dictionary<Tarea, decimal>();
			if (total != 0)
				explosiones.ForEach(
					par =>
					par.Value.Where(x => x.Clave == claveRecurso).ForEach(
						x => modificadasDelRecurso.Sumar(par.Key, importeSalida*x.ATraslapado/total)));
			// With no weight for the resource, the amount is split evenly among all exploded
			// tasks, and nothing is charged when there are none.
			if (total == 0)
				if (explosiones.Count > 0)
				{
					importeSalida = importeSalida/explosiones.Count;
					explosiones.ForEach(par => modificadasDelRecurso.Sumar(par.Key, importeSalida));
				}
			modificadasDelRecurso.ForEach(
				par =>
					{
						modificadas.Sumar(par);
						// Each affected task receives the full real-price amount, not a share of
						// it.
						par.Key.ConsumoMateriales.ImporteReal += (int) (importePrecioReal*100);
						par.Key.ImporteReal += (int) (importePrecioReal*100);
					}
				);
		}
	}
}
