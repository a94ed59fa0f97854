/*
 * Exposes schema-change entry points keyed by table and column name: adding a column from a domain
 * data type name and a length, dropping a column, and an assembly-internal step that drops a
 * column's default restriction. It keeps an IDbConnection field next to a constructor that takes a
 * connection.
 */
using System.Data;
using System.Runtime.CompilerServices;


namespace JalreRex.Data.Services.UserDefinedFields.DbAccess
{
	public class SqlSchemaManager
	{
		// ------------  private fields
		IDbConnection dbConnection;
		// ------------  Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlSchemaManager(IDbConnection connection)
		{ }
		// ------------  Public methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddColumnToTable(
		  string tableName, string fieldName, string domainDataType, int length)
		{ }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DropColumnFromTable(string tableName, string columnName)
		{ }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DropDefaultRestriction(string tableName, string columnName)
		{ }
	}
}
