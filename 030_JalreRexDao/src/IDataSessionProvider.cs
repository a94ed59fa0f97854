using System;
using NHibernate;

namespace JalreRex.Dao
{
	/// <summary>
	/// Disposing a provider releases its session factory.
	/// </summary>
	public interface IDataSessionProvider : IDisposable
	{
		ISessionFactory SessionFactory { get; }
		ISession OpenSession();
		string GetConnectionString();
	}
}
