using System.Collections.Generic;
using System.Linq;
using JalreRex.Data;
using JalreRex.Domain;
using NHibernate;
using NHibernate.Linq;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.Contratos
{
	/// <summary>
	/// Consultas sobre los contratos del proyecto.
	/// </summary>
	public class UtilidadesContratos
	{
		private readonly ProjectDataContext context;

		public UtilidadesContratos(ProjectDataContext context)
		{
			this.context = context;
		}

		/// <summary>
		/// Los recursos perseguidos del contrato: los recursos de sus tareas contratadas, de los tipos pedidos,
		/// con la cantidad por unidad de tarea multiplicada por la cantidad contratada y sumada por recurso,
		/// como tope y como cantidad que el contrato suministra.
		/// </summary>
		public List<RecursoPerseguido> GetPerseguidosContrato(Contrato contrato, List<TipoRecurso> tiposRecurso)
		{
			using (ISession session = context.SessionProvider.OpenSession())
			{
				var componentesTarea = session.Query<ComponenteTarea>().Where(c => c.EntidadPadre.Id == contrato.Id).ToList();

				var tareas = componentesTarea.Select(ct => ct.Tarea.Id).ToList();
				var componentesRecurso = session.Query<ComponenteRecurso>().Where(cr => tareas.Contains(cr.EntidadPadre.Id)).ToList();

				return componentesTarea
					.SelectMany(ct => componentesRecurso.Where(cr => cr.EntidadPadre.Id == ct.Tarea.Id)
						.Where(cr => tiposRecurso.Contains(cr.Recurso.TipoRecurso))
						.Select(cr => new { cr.Recurso, Cantidad = cr.Cantidad * ct.Cantidad }))
					.GroupBy(r => r.Recurso.Id)
					.Select(g => new RecursoPerseguido(g.First().Recurso, g.Sum(r => r.Cantidad)) { CantidadSuministrada = g.Sum(r => r.Cantidad) })
					.ToList();
			}
		}
	}
}
