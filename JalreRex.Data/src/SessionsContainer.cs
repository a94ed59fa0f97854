/*
 * A keyed container of NHibernate session providers. CreateProvider builds a single-thread
 * provider, either from DAL parameters plus mapping documents or from an id and a ready
 * Configuration. Release removes a provider by id and disposes it.
 */
using NHibernate.Cfg;
using System.Collections.Generic;
using System.Xml;

namespace JalreRex.Data
{
    public interface ISessionsContainer : Jalrerex.Container.IContainer<IDataSessionProvider>
    {
        IDataSessionProvider CreateProvider(Dao.DalServiceParameters dalParameters, List<XmlDocument> mappings);
        IDataSessionProvider CreateProvider(string id, Configuration config);
    }

    public class SessionsContainer : Jalrerex.Container.Container<IDataSessionProvider>, ISessionsContainer
    {
        public IDataSessionProvider CreateProvider(Dao.DalServiceParameters dalParameters, 
            List<XmlDocument> mappings)
        {
            return new Dao.DataSessionProviderSingleThread(dalParameters, mappings);
        }

        public IDataSessionProvider CreateProvider(string id, Configuration config)
        {
            return new Dao.DataSessionProviderSingleThread(id, config);
        }

        /// <summary>
        /// The provider leaves Items before Dispose runs, so the container stops handing it out
        /// before it is torn down.
        /// </summary>
        public override void Release(string id)
        {
          var provider = GetItem(id);
          Items.Remove(id);
          provider.Dispose();
        }
    }
}
