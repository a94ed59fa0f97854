/*
 * Keyed collection of SqlType items, looked up by a string key that KeyedCollection takes from
 * GetKeyForItem for each item as it is added.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace JalreRex.Data.Services.UserDefinedFields.DbAccess
{
	public class SqlTypeCollection : KeyedCollection<string, SqlType>
	{
		#region Overrides
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetKeyForItem(SqlType item)
		{
			return null;
		}
		#endregion
	}
}
