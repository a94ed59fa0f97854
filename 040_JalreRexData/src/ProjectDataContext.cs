using System;
using JalreRex.Dao;
using Jalrerex.Container;
using Jalrerex.Windows.ProjectSession;
using Castle.Windsor;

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
