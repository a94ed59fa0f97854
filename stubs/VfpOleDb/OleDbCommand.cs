// Stand-in for System.Data.OleDb.OleDbCommand with the Visual FoxPro OLE DB provider (VFPOLEDB.1), a
// Windows-only driver: it runs on the connection's folder the statements that 037 sends,
// SELECT * FROM '<table>' (the table's fields and records), UPDATE '<table>' SET <field> = ? (the
// field of every record takes the one parameter's value) and UPDATE '<table>' SET <field> = ? WHERE
// <field> = ? (only the records whose second field, trimmed of its padding, equals the second
// parameter), and refuses any other. It stands in the global namespace, where 037's code finds it
// before the System.Data.OleDb one.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Stubs.VfpOleDb;

public class OleDbCommand : DbCommand
{
    private static readonly Regex Select = new Regex(@"^\s*SELECT\s+\*\s+FROM\s+'([^']+)'\s*$", RegexOptions.IgnoreCase);
    private static readonly Regex Update = new Regex(@"^\s*UPDATE\s+'([^']+)'\s+SET\s+(\w+)\s*=\s*\?(?:\s+WHERE\s+(\w+)\s*=\s*\?)?\s*$", RegexOptions.IgnoreCase);

    public OleDbCommand()
    {
    }

    public OleDbCommand(string cmdText, OleDbConnection connection)
    {
        CommandText = cmdText;
        Connection = connection;
    }

    public override string CommandText { get; set; }

    public override int CommandTimeout { get; set; }

    public override CommandType CommandType { get; set; } = CommandType.Text;

    public override bool DesignTimeVisible { get; set; }

    public override UpdateRowSource UpdatedRowSource { get; set; }

    public new OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

    protected override DbConnection DbConnection { get; set; }

    protected override DbParameterCollection DbParameterCollection => Parameters;

    protected override DbTransaction DbTransaction { get; set; }

    public override int ExecuteNonQuery()
    {
        Match update = Match(Update);
        return update.Groups[3].Success
            ? Table(update).SetColumn(update.Groups[2].Value, Parameters[0].Value, update.Groups[3].Value, Parameters[1].Value)
            : Table(update).SetColumn(update.Groups[2].Value, Parameters[0].Value);
    }

    public override object ExecuteScalar()
    {
        throw Refused();
    }

    public override void Cancel()
    {
    }

    public override void Prepare()
    {
    }

    protected override DbParameter CreateDbParameter()
    {
        return new OleDbParameter();
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
        return SelectedTable().Read().CreateDataReader();
    }

    /// <summary>The table of a SELECT * FROM '<table>' command.</summary>
    internal DbfTable SelectedTable()
    {
        return Table(Match(Select));
    }

    private DbfTable Table(Match match)
    {
        return new DbfTable(Connection.DataSource, match.Groups[1].Value);
    }

    private Match Match(Regex statement)
    {
        Match match = statement.Match(CommandText ?? string.Empty);
        if (!match.Success)
        {
            throw Refused();
        }

        return match;
    }

    private Exception Refused()
    {
        return new NotSupportedException($"The Visual FoxPro stand-in does not run the statement \"{CommandText}\".");
    }
}
