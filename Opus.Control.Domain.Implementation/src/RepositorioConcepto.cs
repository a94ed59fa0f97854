/*
 * Reads Concepto and TareaConcepto records through the project data context. Each method opens a
 * session in a using block and runs an HQL query created by the context. Its results are listed
 * before the session is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.SqlCommand;
using JalreRex.Data;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Domain.Implementation
{
    public class RepositorioConcepto
    {
        protected ProjectDataContext projectContext;
        protected string table;

        public RepositorioConcepto(ProjectDataContext context)
        {
            projectContext = context;
        }

        public IList<Concepto> GetList()
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from Concepto");
                return query.List<Concepto>();
            }
        }

        /// <summary>
        /// Keeps only the TareaConcepto rows whose TareaId matches the given id. The id is bound to
        /// the named parameter :id rather than spliced into the query text.
        /// </summary>
        public IList<TareaConcepto> GetList(int id)
        {
            using (ISession session = projectContext.OpenSession())
            {
                IQuery query = projectContext.CreateQuery(@"from TareaConcepto t where t.TareaId = :id");
                query.SetParameter("id", id);
                return query.List<TareaConcepto>();
            }
        }
        public IList<TareaConcepto> GetTaskConceptList()
        {
            using (ISession session = projectContext.OpenSession())
            {
                // Only rows whose Prorrateado value equals 1 are returned.
                IQuery query = projectContext.CreateQuery(@"from TareaConcepto E WHERE E.Prorrateado = 1");
                return query.List<TareaConcepto>();
            }
        }
    }
}
