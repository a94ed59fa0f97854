/*
 * Appends one exported object to the context's DataTable as a new row. SaveNewRow creates the row,
 * has the command runner prepare it, copies the item's properties into it under the table name,
 * then adds it to the table's rows. The helpers take plain objects and cast inside, so an argument
 * of the wrong type fails with an InvalidCastException at that cast.
 */
using System.Data;

namespace Exporter
{
    public partial class MemberAccessors
    {
        private sealed partial class ExportContext
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void SaveNewRow(object item)
            {
                // Order matters: the row is handed to the command runner before its values are
                // copied and before it joins the table, so whatever PreparaarFila does sees a detached,
                // default-filled row.
                DataRow row = (DataRow)CreateRow(dataTable);
                PrepareRow(opusOleDbConnection, row);
                Accessors.CopyProperties(item, row, tableName);
                // Add throws if the row breaks a table constraint, such as a duplicate primary
                // key, and the row then stays out of the table.
                AddRow(GetRows(dataTable), row);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CreateRow(object table)
            {
                // The new row carries this table's schema, which CopyProperties relies on when
                // filling columns.
                return ((DataTable)table).NewRow();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void PrepareRow(object connection, object row)
            {
                ((Dbf.CommandRunner)connection).PreparaarFila((DataRow)row);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRows(object table)
            {
                return ((DataTable)table).Rows;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRow(object rows, object row)
            {
                ((DataRowCollection)rows).Add((DataRow)row);
            }
        }
    }
}
