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
            return null;
        }

        /// <summary>
        /// Creates an instance of DataProvider from a given configuration
        /// </summary>
        /// <param name="id">Id to be used to create the new instance</param>
        /// <param name="config">Configuration object</param>
        /// <returns>New created instance of ISessionProvider</returns>
        public IDataSessionProvider CreateProvider(string id, Configuration config)
        {
            return null;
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
        }

        /// <summary>
        /// Method to release the specific catalogo general mapped file from XML collection
        /// </summary>
        public void ReleaseCatalogoGeneral()
        {
        }
    }
}
