using System;
using NHibernate;

namespace JalreRex.Data
{
    /// <summary>
    /// Disposable: SessionsContainer.Release disposes a provider when it is removed.
    /// </summary>
    public interface IDataSessionProvider : IDisposable
    {
        /// <summary>
        /// Obtiene la factoría de sesiones de NHibernate
        /// </summary>
        ISessionFactory SessionFactory { get; }

        /// <summary>
        /// Abre una sesión de NHibernate sobre la factoría.
        /// </summary>
        ISession OpenSession();

        /// <summary>
        /// La sesión en curso del proveedor.
        /// </summary>
        ISession CurrentSession { get; }

        /// <summary>
        /// Obtiene la cadena de conexión que fue utilizada en la creación de la factoría
        /// </summary>
        string GetConnectionString();
    
    }
}
