/*
 * Links a plan task to an analysed activity resource: it keeps both references and copies the task
 * key, resource key and resource description into settable strings when constructed.
 */
using JalreRex.Domain;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Domain.Contratos
{
	public class ComponenteTareaRecursoExplotado : Entity
	{
		private Tarea task;
		private RecursoAnalizadoActividad resource;


		#region Constructores
		/// <summary>
		/// Constructor principal
		/// </summary>
		public ComponenteTareaRecursoExplotado(Tarea tareaDondeSeUsa, RecursoAnalizadoActividad recursoAnalizado)
			: base()
		{
			task = tareaDondeSeUsa;
			resource = recursoAnalizado;

			// These values are copied only here, so later changes on the task or resource don't
			// reach them, and a null argument throws at this point.
			ClaveTarea = task.Clave;
			ClaveRecurso = resource.Clave;
			DescripcionRecurso = resource.Descripcion;
		}

		public Tarea Tarea { get { return task; } }

		public RecursoAnalizadoActividad RecursoExplotado { get { return resource; } }

		#endregion



		#region Propiedades

		public string ClaveTarea { get; set; }



		public string ClaveRecurso { get; set; }

		public string DescripcionRecurso { get; set; }
		#endregion

	}
}
