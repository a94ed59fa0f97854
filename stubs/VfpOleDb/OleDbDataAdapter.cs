// Stand-in for System.Data.OleDb.OleDbDataAdapter with the Visual FoxPro OLE DB provider (VFPOLEDB.1),
// a Windows-only driver: Fill reads its SELECT * FROM '<table>' command's table, and Update adds a
// table's new rows to that table through the command builder made on the adapter. It stands in the
// global namespace, where 037's code finds it before the System.Data.OleDb one.
using System;
using System.Data;
using System.Data.Common;

public class OleDbDataAdapter : DbDataAdapter
{
    public OleDbDataAdapter(OleDbCommand selectCommand)
    {
        SelectCommand = selectCommand;
    }

    public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        : this(new OleDbCommand(selectCommandText, selectConnection))
    {
    }

    /// <summary>The builder made on this adapter, which writes its new rows.</summary>
    internal OleDbCommandBuilder CommandBuilder { get; set; }

    protected override int Update(DataRow[] dataRows, DataTableMapping tableMapping)
    {
        if (CommandBuilder == null)
        {
            throw new InvalidOperationException("Update requires a valid InsertCommand when passed DataRow collection with new rows.");
        }

        return CommandBuilder.Insert((OleDbCommand)SelectCommand, dataRows);
    }
}
