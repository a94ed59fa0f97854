// Stand-in for System.Data.OleDb.OleDbConnection with the Visual FoxPro OLE DB provider (VFPOLEDB.1),
// a Windows-only driver that Mono's System.Data.OleDb cannot reach: a connection on the folder of free
// tables that the connection string's Data Source names. It stands in the global namespace, where 037's
// code that names OleDbConnection finds it before the System.Data.OleDb one.
using System;
using System.Data;
using System.Data.Common;

public class OleDbConnection : DbConnection
{
    private ConnectionState state;

    public override string ConnectionString { get; set; }

    /// <summary>The folder of the tables: the connection string's Data Source.</summary>
    public override string DataSource => (string)new DbConnectionStringBuilder { ConnectionString = ConnectionString }["Data Source"];

    public override string Database => DataSource;

    public override string ServerVersion => string.Empty;

    public override ConnectionState State => state;

    public override void Open()
    {
        state = ConnectionState.Open;
    }

    public override void Close()
    {
        state = ConnectionState.Closed;
    }

    public override void ChangeDatabase(string databaseName)
    {
        throw new NotSupportedException("The Visual FoxPro stand-in does not change its folder.");
    }

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
    {
        throw new NotSupportedException("The Visual FoxPro stand-in has no transactions.");
    }

    protected override DbCommand CreateDbCommand()
    {
        return new OleDbCommand(null, this);
    }
}
