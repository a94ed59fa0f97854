using System;
using JalreRex.Dao;
using Jalrerex.Container;
using Jalrerex.Windows.ProjectSession;
using Castle.Windsor;
using NHibernate;

namespace JalreRex.Data
{
    /// <summary>
    ///     Proporciona un contexto de acceso a datos.
    /// </summary>
    /// <remarks>
    ///     Se encarga de liberar los recursos deseados.
    /// </remarks>
    public class ProjectDataContext : IDisposable
    {
        private string mSessionId;

        private IDataSessionProvider mSessionProvider;
        private IDataSessionProvider mCatalogSessionProvider;
        private DalServiceParameters mDalParameters;
        private ISession mSession;

        #region Constructor(es)

        /// <summary>
        ///     Constructor del objeto.
        /// </summary>
        public ProjectDataContext(string sessionId, IDataSessionProvider sessionProvider, DalServiceParameters dalParameters)
        {
        }

        #endregion

        #region Propiedad(es)

        /// <summary>
        ///     El identificador de la sesión de trabajo.
        /// </summary>
        public string SessionId
        {
            get => mSessionId;

            set => mSessionId = value;
        }

        /// <summary>
        ///     El proveedor de sesiones de acceso a datos.
        /// </summary>
        public IDataSessionProvider SessionProvider
        {
            get => mSessionProvider;

            set => mSessionProvider = value;
        }

        /// <summary>
        ///     El proveedor de sesiones de acceso a datos de catálogos.
        /// </summary>
        public IDataSessionProvider CatalogosSessionProvider
        {
            get => mCatalogSessionProvider;

            set => mCatalogSessionProvider = value;
        }

        public DalServiceParameters DalServiceParameters
        {
            get => mDalParameters;
            set => mDalParameters = value;
        }

        /// <summary>
        ///     La sesión de trabajo del contexto; se abre al primer uso.
        /// </summary>
        public ISession Session => mSession != null && mSession.IsOpen ? mSession : OpenSession();

        /// <summary>
        ///     Lecturas y escrituras de entidades sobre la sesión de trabajo.
        /// </summary>
        public UnitOfWork UnitOfWork => new UnitOfWork(Session);

        #endregion

        #region Método(s)

        /// <summary>
        ///     Abre una sesión nueva del proveedor, que pasa a ser la sesión de trabajo del contexto.
        /// </summary>
        public ISession OpenSession()
        {
            mSession = mSessionProvider.OpenSession();
            return mSession;
        }

        /// <summary>
        ///     Crea una consulta HQL sobre la sesión de trabajo del contexto.
        /// </summary>
        public IQuery CreateQuery(string hql)
        {
            return Session.CreateQuery(hql);
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        ///     Implements IDisposable.
        /// </summary>        
        public void Dispose()
        {
        }

        /// <summary>
        ///     Real implementation of the IDisposable protocol.
        /// </summary>
        private void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
