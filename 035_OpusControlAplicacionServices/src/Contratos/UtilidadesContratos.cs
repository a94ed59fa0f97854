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
		/// con la cantidad por unidad de tarea multiplicada por la cantidad contratada y sumada por recurso.
		/// </summary>
		public List<RecursoPerseguido> GetPerseguidosContrato(Contrato contrato, List<TipoRecurso> tiposRecurso)
		{
			using (ISession session = context.SessionProvider.OpenSession())
			{
				var componentesTarea = session.Query<ComponenteTarea>().Where(c => c.Contrato == contrato).ToList();

				return componentesTarea
					.SelectMany(ct => ct.Tarea.Componentes.OfType<ComponenteRecurso>()
						.Where(cr => tiposRecurso.Contains(cr.Recurso.TipoRecurso))
						.Select(cr => new { cr.Recurso, Cantidad = cr.CantidadRelativa * ct.Cantidad }))
					.GroupBy(r => r.Recurso.Id)
					.Select(g => new RecursoPerseguido(g.First().Recurso, g.Sum(r => r.Cantidad)))
					.ToList();
			}
		}
	}
}
