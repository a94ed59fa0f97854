/*
 * Holds data session providers and creates each from an id with either service parameters plus XML
 * mapping documents or a ready-built NHibernate configuration.
 */
using Jalrerex.Container;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Mapping.ByCode;
using System.Xml;
using NHibernate.Dialect;

namespace JalreRex.Dao
{
	public interface ISessionsContainer : IContainer<IDataSessionProvider>
	{
		IDataSessionProvider CreateProvider(string id, DalServiceParameters dalParameters, System.Collections.Generic.List<XmlDocument> mappings);
		IDataSessionProvider CreateProvider(string id, Configuration config);
	}
}
