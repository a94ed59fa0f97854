/*
 * Internal class whose only method, GetSqlTypes, returns null rather than a SqlTypeCollection, so
 * callers must handle a null result.
 */
using System.Runtime.CompilerServices;
using JalreRex.Commons.Services.DbAccess;

namespace JalreRex.Data.Services.UserDefinedFields.DbAccess
{
	class SqlServerTypes
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlTypeCollection GetSqlTypes()
		{
			return null;
		}
	}
}
