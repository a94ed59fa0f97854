/*
 * Declares a container of IDataSessionProvider items that also serves as ISessionsContainer.
 * Providers are created either from DAL parameters with XML mapping documents, or from an id with
 * an NHibernate Configuration.
 */
using Jalrerex.Container;
using JalreRex.Data;
using NHibernate.Cfg;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
namespace JalreRex.Data
{
    public class SessionsContainer : Container<IDataSessionProvider>, ISessionsContainer, IContainer<IDataSessionProvider>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
        public IDataSessionProvider CreateProvider(DalServiceParameters dalParameters, List<XmlDocument> mappings)
		{

			return default(IDataSessionProvider);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public IDataSessionProvider CreateProvider(string id, Configuration config)
		{

			return default(IDataSessionProvider);
		}

		/// <summary>
		/// Overrides the base container's Release, so calls through a
		/// Container&lt;IDataSessionProvider&gt; reference reach this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void Release(string id)
        {
        }
    }
}
