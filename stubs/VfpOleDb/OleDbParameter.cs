// Stand-in for System.Data.OleDb.OleDbParameter (the Visual FoxPro OLE DB provider's parameters,
// Windows only): a named value of an OleDbType, bound to the command's ? marker. It stands in the
// global namespace, where 037's code finds it before the System.Data.OleDb one.
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

public sealed class OleDbParameter : DbParameter
{
    public OleDbType OleDbType { get; set; }

    public override DbType DbType { get; set; }

    public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

    public override bool IsNullable { get; set; }

    public override string ParameterName { get; set; }

    public override int Size { get; set; }

    public override string SourceColumn { get; set; }

    public override bool SourceColumnNullMapping { get; set; }

    public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

    public override object Value { get; set; }

    public override void ResetDbType()
    {
    }
}
