using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using NHibernate;
using NHibernate.Transaction;

namespace JalreRex.Data
{
    /// <summary>
    /// Transacción de una unidad de trabajo sobre su sesión de NHibernate, y proveedor de esa sesión.
    /// De lectura y escritura, al confirmar escribe los cambios pendientes de la sesión; de solo
    /// lectura, termina sin escribir nada. Sus colaboradores se inician, confirman y revierten con ella.
    /// </summary>
    public class ReadWriteDataTransactionManager : ITransaction, IDataSessionProvider, IBehavioral
    {
        private ISession session;
        private readonly bool readWrite;
        private ITransaction transaction;

        public ReadWriteDataTransactionManager(ISession session, bool readWrite)
        {
            this.session = session;
            this.readWrite = readWrite;
            Collaborators = new Collaborators();
        }

        public Collaborators Collaborators { get; }

        /// <summary>
        /// La sesión de la unidad de trabajo.
        /// </summary>
        public ISession CurrentSession => session;

        public ISessionFactory SessionFactory => session.SessionFactory;

        public ISession OpenSession()
        {
            return session.SessionFactory.OpenSession();
        }

        public string GetConnectionString()
        {
            return session.Connection.ConnectionString;
        }

        public bool IsActive => transaction != null && transaction.IsActive;

        public bool WasRolledBack => transaction != null && transaction.WasRolledBack;

        public bool WasCommitted => transaction != null && transaction.WasCommitted;

        public void Begin()
        {
            Begin(IsolationLevel.Unspecified);
        }

        /// <summary>
        /// Inicia la transacción de la sesión; un colaborador sin sesión toma la de esta transacción
        /// y se une a ella.
        /// </summary>
        public void Begin(IsolationLevel isolationLevel)
        {
            transaction = session.BeginTransaction(isolationLevel);
            foreach (ITransaction colaborador in Collaborators)
            {
                if (colaborador is ReadWriteDataTransactionManager manager && manager.session == null)
                {
                    manager.session = session;
                }

                colaborador.Begin(isolationLevel);
            }
        }

        /// <summary>
        /// Confirma los colaboradores y después esta transacción. La de solo lectura se revierte.
        /// </summary>
        public void Commit()
        {
            foreach (ITransaction colaborador in Collaborators)
            {
                colaborador.Commit();
            }

            if (!readWrite)
            {
                Rollback();
                return;
            }

            session.Flush();
            if (IsActive)
            {
                transaction.Commit();
            }
        }

        public void Rollback()
        {
            foreach (ITransaction colaborador in Collaborators)
            {
                colaborador.Rollback();
            }

            if (IsActive)
            {
                transaction.Rollback();
            }
        }

        public Task CommitAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Commit();
            return Task.CompletedTask;
        }

        public Task RollbackAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Rollback();
            return Task.CompletedTask;
        }

        public void Enlist(DbCommand command)
        {
            transaction?.Enlist(command);
        }

#pragma warning disable CS0618
        public void RegisterSynchronization(ISynchronization synchronization)
        {
            transaction.RegisterSynchronization(synchronization);
        }
#pragma warning restore CS0618

        public void Dispose()
        {
            foreach (ITransaction colaborador in Collaborators)
            {
                colaborador.Dispose();
            }

            transaction?.Dispose();
            transaction = null;
        }
    }
}
