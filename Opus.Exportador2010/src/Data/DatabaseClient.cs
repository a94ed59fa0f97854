/*
 * Wraps one SQL Server connection and runs queries on it into ADO.NET tables. Connect builds a
 * SqlConnection from the given string, keeps it in an object-typed field and opens it.
 * QueryDataSet and QueryTable then run commands on that same connection, and Disconnect closes it,
 * so Connect must come first. The static helpers take object arguments and cast them to
 * DbConnection, DataSet, DataTableCollection or DbDataAdapter, and any other type throws
 * InvalidCastException. QueryDataSet puts the caller's table into a new DataSet and fills it.
 * QueryTable passes in a fresh table and returns table 0.
 */
using System.Data.Common;
using System.Data ;
using System.Runtime.CompilerServices;

namespace Data
{
	public partial class DatabaseClient
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal void Connect(string connectionString)
		{
			connection = new System.Data.SqlClient.SqlConnection(connectionString);
			OpenConnection(connection);
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OpenConnection(object dbConnection)
		{
			((DbConnection)dbConnection).Open();
		}

        /// <summary>
        /// Null until Connect runs. Disconnect and both query methods use whatever this holds at
        /// the time of the call.
        /// </summary>
        private object connection;  // reference to a System.Data.SqlClient.SqlConnection;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Disconnect()
        {
            CloseConnection(connection);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseConnection(object dbConnection)
        {
            ((DbConnection)dbConnection).Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTables(object dataSet)
        {
            return ((DataSet)dataSet).Tables;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTable(object tables, object table)
        {
            ((DataTableCollection)tables).Add((DataTable)table);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FillTable(object adapter, object table)
        {
            // Fill returns the number of rows it added, and QueryDataSet discards that count.
            return ((DbDataAdapter)adapter).Fill((DataTable)table);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTable(object tables, int index)
        {
            return ((DataTableCollection)tables)[index];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
			Bootstrap.StartupGuard.DoNothing();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public System.Data.DataSet QueryDataSet(string query, DataTable table)
		{
			System.Data.DataSet dataSet = new System.Data.DataSet();
			// The table is added before filling so the returned DataSet contains it. Passing a
			// table that already belongs to another DataSet makes Add throw ArgumentException.
			AddTable(GetTables(dataSet), table);
			FillTable(new System.Data.SqlClient.SqlDataAdapter(new System.Data.SqlClient.SqlCommand(query, (System.Data.SqlClient.SqlConnection)connection)), table);
			return dataSet;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal System.Data.DataTable QueryTable(string query)
        {
            DataTable table = new DataTable();
            // The fresh table is the only one added, so index 0 is that same instance, now holding
            // the query's rows.
            return (DataTable)GetTable(GetTables(QueryDataSet(query, table)), 0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public DatabaseClient()
		{
			Initialize();
		}
	}
}
