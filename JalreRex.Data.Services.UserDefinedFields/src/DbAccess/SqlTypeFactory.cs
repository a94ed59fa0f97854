/*
 * Looks up facts about a SQL type from its type name, such as its SQL type text, lengths,
 * description and default value, and can also hand back the whole SqlTypeCollection. A private
 * field holds that collection, and private helpers fetch the types and check a length against a
 * type.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Data.Services.UserDefinedFields.DbAccess
{
	public class SqlTypeFactory
	{
		SqlTypeCollection sqlTypes;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlTypeFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSqlType(string typeName)
		{
			return null;
		}

		/// <summary>
		/// Returns int.MaxValue whatever name is passed, so a caller that compares a requested
		/// length against this result never finds one too long.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetSqlMaximumLenght(string typeName)
		{
			return int.MaxValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSqlTypeString(string typeName, int length)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSqlTypeDescription(string typeName)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDefaultValue(string typeName)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlTypeCollection GetSqlTypes()
		{
			return null;
		}

		/// <summary>
		/// Returns false for any type name, so every type reads as having an unrestricted length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasRestrictedLenght(string typeName)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetDefaultLenght(string typeName)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SqlTypeCollection GetTypes()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckLength(string typeName, int length)
		{
		}
	}
}
