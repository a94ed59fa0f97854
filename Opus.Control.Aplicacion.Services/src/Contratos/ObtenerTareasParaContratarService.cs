/*
 * Exposes Ejecutar over the selected task views and an Incidencias text; Ejecutar returns null for
 * any input, and Incidencias stays null.
 */
using System.Collections.Generic;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Aplicacion.Services.Contratos
{
	public class ObtenerTareasParaContratarService
	{
		private readonly List<string> mensajes;
		private bool hayTareasContratables;

		public string Incidencias { get; }

		public ObtenerTareasParaContratarService()
		{
		}

		public List<VistaTarea> Ejecutar(VistaTarea[] tareasSeleccionadas)
		{
			return null;
		}
	}
}
