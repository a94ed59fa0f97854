using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using JalreRex.Dao;

namespace Opus.BusinessComponents.Repositories
{
    /// <summary>
    /// Base for the NHibernate repositories. It holds the data-session provider and the project id
    /// that a repository works against.
    /// </summary>
    public class NHBaseRepository
    {
        private IDataSessionProvider sessionProvider;

        /// <summary>
        /// The provider kept in the sessions container under the project session id, taken on first
        /// use (the project's data session is built when its context first asks for it).
        /// </summary>
        protected IDataSessionProvider SessionProvider
        {
            get { return sessionProvider ?? (sessionProvider = Contracts.DalFactory.GetDataSessionProvider(ProjectId)); }
            set { sessionProvider = value; }
        }

        protected string ProjectId { get; set; }

        public NHBaseRepository(string projectSessionId)
        {
            ProjectId = projectSessionId;
        }

        private ISession session;

        /// <summary>
        /// The session of the project's provider, opened on first use.
        /// </summary>
        protected ISession Session => session ?? (session = SessionProvider.OpenSession());

        /// <summary>
        /// Saves or updates the entity in its own transaction.
        /// </summary>
        protected void GuardarEntidad(object entidad)
        {
            GuardarEntidades(new[] { entidad });
        }

        protected void GuardarEntidades(IEnumerable entidades)
        {
            using (var transaccion = Session.BeginTransaction())
            {
                foreach (var entidad in entidades)
                {
                    Session.SaveOrUpdate(entidad);
                }
                transaccion.Commit();
            }
        }

        /// <summary>
        /// Overloads for queries filtered by a set of integer ids on the named property. The Func
        /// lets the caller add to the criteria.
        /// </summary>
        public static IList<TEntidad> QueryListIn<TEntidad>(IDataSessionProvider sessionProvider, string property, int[] ids, Func<ICriteria, ICriteria> FuncCustomCriteria)
        {
            return null;
        }

        public static IList<TEntidad> QueryListIn<TEntidad>(IDataSessionProvider sessionProvider, string property, int[] ids, ICriterion criteriaAdd)
        {
            return null;
        }

        public static IList<TEntidad> QueryListIn<TEntidad>(IDataSessionProvider sessionProvider, string property, int[] ids, ICriterion criteriaAdd, Func<ICriteria, ICriteria> FuncCustomCriteria)
        {
            return null;
        }

        /// <summary>
        /// String-key variant of QueryListIn, taking claves rather than integer ids.
        /// </summary>
        public static IList<TEntidad> QueryListIn<TEntidad>(IDataSessionProvider sessionProvider, string property, string[] claves, ICriterion criteriaAdd)
        {
            return null;
        }

        /// <summary>
        /// Runs strQuery with the ids bound to the parameter named nombreParametro and gives a
        /// single decimal aggregate.
        /// </summary>
        protected decimal QueryAggregateDecimalIn(string strQuery, string nombreParametro, int[] ids)
        {
            return default(decimal);
        }

        public static IList<TEntidad> QueryUpdateListIn<TEntidad>(string strQuery, IDataSessionProvider sessionProvider, int[] ids)
        {
            return null;
        }
    }
}
