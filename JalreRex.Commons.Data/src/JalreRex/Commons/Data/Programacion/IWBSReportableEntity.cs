/*
 * Declares report-row WBS data with a level, a writable WBS code and child count, and a read-only
 * grouping WBS.
 */
using System;

namespace JalreRex.Commons.Data.Programacion
{
	public interface IWBSReportableEntity
	{
		int Nivel { get; }
		string WBS { get; set; }
		string WBSAgrupador { get; }
		int NumHijos { get; set; }
	}

	/// <summary>
	/// TEntity must implement this same interface, so RenglonPadre returns the same concrete type.
	/// </summary>
	public interface IWBSReportableEntity<TEntity, TKey, TTipoRenglon> : IWBSReportableEntity
		where TEntity : class, IWBSReportableEntity<TEntity, TKey, TTipoRenglon>
		where TKey : IComparable
  	{
		TKey Oid { get; }
		TEntity RenglonPadre { get; }
		TTipoRenglon Tipo { get; }
	}
}
