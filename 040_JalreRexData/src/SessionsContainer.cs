using NHibernate.Cfg;
using System.Collections.Generic;
using System.Xml;

namespace JalreRex.Data
{
    public interface ISessionsContainer : Jalrerex.Container.IContainer<IDataSessionProvider>
    {
        IDataSessionProvider CreateProvider(DalServiceParameters dalParameters, List<XmlDocument> mappings);
        IDataSessionProvider CreateProvider(string id, Configuration config);
    }

    public class SessionsContainer : Jalrerex.Container.Container<IDataSessionProvider>, ISessionsContainer
    {
        /// <summary>
        /// Each call creates a new provider and does not add it to the container.
        /// </summary>
        public IDataSessionProvider CreateProvider(DalServiceParameters dalParameters, 
            List<XmlDocument> mappings)
        {
            return new DataSessionProviderSingleThread(dalParameters, mappings);
        }

        public IDataSessionProvider CreateProvider(string id, Configuration config)
        {
            return new DataSessionProviderSingleThread(id, config);
        }

        public override void Release(string id)
        {
          // The provider is fetched before removal so it can still be disposed, and removed first
          // so the container never hands out a disposed provider.
          var provider = item(id);
          content.Remove(id);
          provider.Dispose();
        }
    }
}
