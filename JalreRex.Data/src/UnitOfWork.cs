using System.Collections.Generic;
using NHibernate;

namespace JalreRex.Data
{
    /// <summary>
    /// Lecturas y escrituras de entidades sobre la sesión de NHibernate de un <see cref="ProjectDataContext"/>.
    /// </summary>
    public class UnitOfWork
    {
        private readonly ISession session;

        /// <summary>
        /// La transacción de lectura y escritura de la unidad de trabajo sobre su sesión.
        /// </summary>
        private readonly ITransaction tx;

        public UnitOfWork(ISession session)
        {
            this.session = session;
            this.tx = AssembleTransaction.Assemble<ITransaction, ReadWriteDataTransactionManager>(session, true);
        }

        /// <summary>
        /// Las entidades de tipo T que cumplen todos los filtros.
        /// </summary>
        public IList<T> GetAll<T>(params Filter[] filters)
        {
            ICriteria criteria = session.CreateCriteria(typeof(T));
            foreach (Filter filter in filters)
            {
                criteria.Add(filter);
            }

            return criteria.List<T>();
        }

        public T Get<T>(object id)
        {
            return session.Get<T>(id);
        }

        public T GetById<T>(object id)
        {
            return session.Get<T>(id);
        }

        /// <summary>
        /// Escribe en la base de datos los cambios pendientes de la sesión, dentro de una transacción.
        /// </summary>
        public void CommitChanges()
        {
            using (ITransaction transaction = session.BeginTransaction())
            {
                session.Flush();
                transaction.Commit();
            }
        }
    }
}
