/*
 * Extends the data-layer provider contract with NHibernate's session factory and session opening,
 * and makes providers disposable.
 */
using System;
using NHibernate;

namespace JalreRex.Dao
{
	public interface IDataSessionProvider : JalreRex.Data.IDataSessionProvider, IDisposable
	{
		new ISessionFactory SessionFactory { get; }
		ISession OpenSession();
		new string GetConnectionString();
	}
}
