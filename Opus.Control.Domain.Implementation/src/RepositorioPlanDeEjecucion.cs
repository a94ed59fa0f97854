using System.Collections.Generic;
using System.Linq;
using NHibernate;
using JalreRex.Data;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Domain.Implementation
{
    /// <summary>
    /// Queries over the execution plan's tasks. The tree is a nested set: an ancestor's
    /// LeftIndex/RightIndex enclose those of its descendants. Queries run in the project
    /// context's current session.
    /// </summary>
    public class RepositorioPlanDeEjecucion
    {
        protected ProjectDataContext projectContext;

        public RepositorioPlanDeEjecucion(ProjectDataContext context)
        {
            projectContext = context;
        }

        public IList<Tarea> ObtenerTodasLasTareas()
        {
            IQuery query = projectContext.CreateQuery(@"from Tarea t order by t.LeftIndex");
            return query.List<Tarea>();
        }

        /// <summary>
        /// Ids of every task above the given ones in the tree (each id once).
        /// </summary>
        public IList<int> ObtenerIdsEnJerarquiaSuperior(int[] ids)
        {
            if (ids.Length == 0)
                return new List<int>();

            IQuery query = projectContext.CreateQuery(
                @"select distinct padre.Id from Tarea padre, Tarea t
                  where t.Id in (:ids) and padre.LeftIndex < t.LeftIndex and padre.RightIndex > t.RightIndex");
            query.SetParameterList("ids", ids);
            return query.List<int>();
        }

        public IList<Tarea> ObtenerTareasPorId(int[] ids)
        {
            if (ids.Length == 0)
                return new List<Tarea>();

            IQuery query = projectContext.CreateQuery(@"from Tarea t where t.Id in (:ids)");
            query.SetParameterList("ids", ids);
            return query.List<Tarea>().ToList();
        }
    }
}
