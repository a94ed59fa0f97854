// Stand-in for Microsoft SQL Server: an error as SQL Server numbers it, from PostgreSQL's own.
using System;
using Npgsql;

namespace SqlServer
{
    public class SqlServerException : Exception
    {
        public readonly int Number;
        public readonly byte Class;

        public SqlServerException(int number, string message, byte severity = 16) : base(message)
        {
            Number = number;
            Class = severity;
        }

        public static SqlServerException From(Exception e)
        {
            if (e is SqlServerException known) return known;
            if (!(e is PostgresException postgres)) return new SqlServerException(50000, e.Message);
            int number;
            switch (postgres.SqlState)
            {
                case "42P01": number = 208; break;   // Invalid object name
                case "42703": number = 207; break;   // Invalid column name
                case "42601": number = 102; break;   // Incorrect syntax
                case "42883": number = 195; break;   // not a recognized function
                case "23505": number = 2627; break;  // Violation of PRIMARY KEY / UNIQUE
                case "23503": number = 547; break;   // conflicted with the FOREIGN KEY constraint
                case "23502": number = 515; break;   // Cannot insert the value NULL
                case "42P07": number = 2714; break;  // There is already an object named
                case "42P04": number = 1801; break;  // Database already exists
                case "22012": number = 8134; break;  // Divide by zero
                case "57014": number = 3621; break;  // The statement has been terminated
                default: number = 50000; break;
            }
            return new SqlServerException(number, postgres.MessageText);
        }
    }
}
