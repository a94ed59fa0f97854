namespace JalreRex.Dao
{
    using System.Collections.Generic;
    using System.Xml;
    using NHibernate;
    using NHibernate.Cfg;

    /// <summary>
    /// Proveedor de sesiones para un solo hilo: una factoría creada a partir de los parámetros del Dal o de una configuración.
    /// </summary>
    public class DataSessionProviderSingleThread : NHibernateDataSessionProvider
    {
        public DataSessionProviderSingleThread(DalServiceParameters dalParameters, List<XmlDocument> mappings)
            : base(dalParameters, mappings)
        {
        }

        public DataSessionProviderSingleThread(string id, Configuration config)
            : base(config.BuildSessionFactory())
        {
            Id = id;
        }

        public string Id { get; }
    }
}
