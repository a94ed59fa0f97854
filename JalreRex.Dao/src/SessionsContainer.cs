namespace JalreRex.Dao
{
    using System.Collections.Generic;
    using System.Xml;
    using Jalrerex.Container;
    using NHibernate.Cfg;

    /// <summary>
    /// Class to administer hibernate sessions
    /// </summary>
    public class SessionsContainer : Container<IDataSessionProvider>, ISessionsContainer
    {
        /// <summary>
        /// Creates a new instance of ISessionProvider with the given id
        /// </summary>
        /// <param name="id">Id to be used to create the new instance</param>
        /// <param name="dalParameters">Parameters to initialize DAL component</param>
        /// <param name="mappings">List of mappings (used in case it is not specified by cfg.xml file)</param>
        /// <returns>Newly created instance of the ISessionProvider</returns>
        public IDataSessionProvider CreateProvider(string id, DalServiceParameters dalParameters,
            List<XmlDocument> mappings)
        {
            return Keep(id, new DataSessionProviderSingleThread(dalParameters, mappings));
        }

        /// <summary>
        /// Creates an instance of DataProvider from a given configuration
        /// </summary>
        /// <param name="id">Id to be used to create the new instance</param>
        /// <param name="config">Configuration object</param>
        /// <returns>New created instance of ISessionProvider</returns>
        public IDataSessionProvider CreateProvider(string id, Configuration config)
        {
            return Keep(id, new DataSessionProviderSingleThread(id, config));
        }

        /// <summary>
        /// The provider last created under an id is the one the container hands out for it.
        /// </summary>
        private IDataSessionProvider Keep(string id, IDataSessionProvider provider)
        {
            Items[id] = provider;
            return provider;
        }

        /// <summary>
        /// Releases the object from within the container
        /// </summary>
        /// <param name="id">Identifier of the object to release</param>
        /// <remarks>
        /// Call this method to release any resource allocated within Hibernate when the object is not needed anymore.
        /// </remarks>
        public override void Release(string id)
        {
            // Removed first so the container never hands out a disposed provider.
            if (!Contains(id))
                return;
            var provider = GetItem(id);
            Items.Remove(id);
            provider.Dispose();
        }

        /// <summary>
        /// Method to release the specific catalogo general mapped file from XML collection
        /// </summary>
        public void ReleaseCatalogoGeneral()
        {
        }
    }
}
