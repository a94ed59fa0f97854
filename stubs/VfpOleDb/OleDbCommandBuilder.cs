// Stand-in for System.Data.OleDb.OleDbCommandBuilder with the Visual FoxPro OLE DB provider (VFPOLEDB.1),
// a Windows-only driver: made on an adapter, it writes the adapter's new rows as new records of the
// table its SELECT * FROM '<table>' command reads; changed or deleted rows are refused. It stands in
// the global namespace, where 037's code finds it before the System.Data.OleDb one.
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

public sealed class OleDbCommandBuilder : Component
{
    public OleDbCommandBuilder(OleDbDataAdapter adapter)
    {
        adapter.CommandBuilder = this;
    }

    internal int Insert(OleDbCommand selectCommand, DataRow[] dataRows)
    {
        if (dataRows.Any(row => row.RowState != DataRowState.Added))
        {
            throw new NotSupportedException("The Visual FoxPro stand-in only adds new rows to a table.");
        }

        int added = selectCommand.SelectedTable().Append(dataRows);
        Array.ForEach(dataRows, row => row.AcceptChanges());
        return added;
    }
}
