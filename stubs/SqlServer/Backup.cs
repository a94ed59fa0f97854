// Stand-in for Microsoft SQL Server: BACKUP DATABASE name TO DISK = path and RESTORE HEADERONLY /
// FILELISTONLY / DATABASE name FROM DISK = path [WITH REPLACE, MOVE logical TO physical, ...], as
// 014's SqlServerManager sends them. The server writes and reads the backup file itself: a first
// line naming the stand-in's version and the database, then PostgreSQL's dump of that database in
// pg_dump's custom format (Debian's pg_dump and pg_restore do that work). A restore always
// replaces the database; MOVE only has to name a file of the backup.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServer
{
    public partial class TdsSession
    {
        // The version that the login acknowledgement gives, as SERVERPROPERTY('ProductVersion') does.
        private const string ProductVersion = "16.0.4096";
        private const string BackupMark = "SQL Server stand-in backup ";

        private const string Operand = @"(?:@\w+|N?'(?:[^']|'')*')";
        private static readonly Regex BackupStatement = new Regex(
            @"^\s*(?<verb>BACKUP|RESTORE)\s+(?:DATABASE\s+(?<database>\[(?:[^\]]|\]\])*\]|\w+)|(?<only>HEADERONLY|FILELISTONLY))\s+(?:TO|FROM)\s+DISK\s*=\s*(?<disk>" + Operand + @")(?:\s+WITH\s+(?<with>.*?))?\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Move = new Regex(@"\bMOVE\s+(?<logical>" + Operand + @")\s+TO\s+" + Operand, RegexOptions.IgnoreCase);

        // Restores so far, and those this session has seen: a restore ends the connections to the
        // database it replaces, so a pooled session opens its database again on its next reset.
        private static int restores;
        private int restoresSeen;

        private bool RestoredSinceLastReset()
        {
            int now = restores;
            if (now == restoresSeen) return false;
            restoresSeen = now;
            return true;
        }

        // Runs the batch when it is one backup or restore statement; false when it is none.
        private bool BackupOrRestore(string sql, List<NpgsqlParameter> parameters, TdsWriter response, byte done)
        {
            var match = BackupStatement.Match(sql);
            if (!match.Success) return false;
            try
            {
                string path = Text(match.Groups["disk"].Value, parameters);
                string database = match.Groups["database"].Success ? match.Groups["database"].Value.Trim('[', ']').Replace("]]", "]") : null;
                if (match.Groups["verb"].Value.Equals("backup", StringComparison.OrdinalIgnoreCase))
                {
                    BackupDatabase(database, path);
                    response.DoneToken(done, 0, 0);
                    return true;
                }
                var (version, backedUp) = ReadBackupHeader(path, out long start);
                var files = new List<object[]> { new object[] { backedUp, "D" }, new object[] { backedUp + "_log", "L" } };
                switch (match.Groups["only"].Value.ToUpperInvariant())
                {
                    case "HEADERONLY":
                        var parts = version.Split('.');
                        Rows(response, done, new[] { "SoftwareVersionMajor", "SoftwareVersionMinor" }, new object[] { int.Parse(parts[0]), int.Parse(parts[1]) });
                        return true;
                    case "FILELISTONLY":
                        Rows(response, done, new[] { "LogicalName", "Type" }, files.ToArray());
                        return true;
                }
                foreach (Match move in Move.Matches(match.Groups["with"].Value))
                {
                    string logical = Text(move.Groups["logical"].Value, parameters);
                    if (!files.Any(file => logical.Equals((string)file[0], StringComparison.OrdinalIgnoreCase)))
                    {
                        throw new SqlServerException(3234, "Logical file '" + logical + "' is not part of database '" + database + "'. Use RESTORE FILELISTONLY to list the logical file names.");
                    }
                }
                RestoreDatabase(database, path, start);
                response.DoneToken(done, 0, 0);
            }
            catch (Exception e)
            {
                var error = SqlServerException.From(e);
                Console.Error.WriteLine(error.Number + " " + error.Message + "\n  in: " + sql);
                response.Message(true, error.Number, 1, error.Class, error.Message, ServerName);
                response.DoneToken(done, TdsWriter.DoneError, 0);
            }
            return true;
        }

        private static string Text(string value, List<NpgsqlParameter> parameters)
        {
            if (value.StartsWith("@")) return Convert.ToString(parameters.First(p => p.ParameterName.Equals(value.Substring(1), StringComparison.OrdinalIgnoreCase)).Value);
            return value.Substring(value.IndexOf('\'') + 1).TrimEnd('\'').Replace("''", "'");
        }

        private static void Rows(TdsWriter response, byte done, string[] names, params object[][] rows)
        {
            var list = rows.ToList();
            var columns = names.Select((name, i) => Column.For(name, rows[0][i].GetType(), "", list, i)).ToArray();
            response.ColumnMetadata(columns);
            foreach (var row in rows) response.Row(columns, row);
            response.DoneToken(done, TdsWriter.DoneCount, rows.Length);
        }

        private void BackupDatabase(string database, string path)
        {
            string found;
            using (var admin = Connect("postgres")) found = FindDatabase(admin, database);
            if (found == null) throw new SqlServerException(911, "Database '" + database + "' does not exist. Make sure that the name is entered correctly.");
            using (var file = File.Create(path))
            {
                var mark = Encoding.UTF8.GetBytes(BackupMark + ProductVersion + " " + found + "\n");
                file.Write(mark, 0, mark.Length);
                PostgresTool("pg_dump", found, null, file, "--format=custom", "--no-owner", "--no-acl");
            }
        }

        // Replaces the database (or makes it) with the one in the backup.
        private void RestoreDatabase(string database, string path, long start)
        {
            using (var admin = Connect("postgres"))
            {
                string found = FindDatabase(admin, database);
                NpgsqlConnection.ClearAllPools();
                if (found != null)
                {
                    using (var drop = new NpgsqlCommand("DROP DATABASE \"" + found.Replace("\"", "\"\"") + "\" WITH (FORCE)", admin)) drop.ExecuteNonQuery();
                }
                using (var create = new NpgsqlCommand("CREATE DATABASE \"" + database.Replace("\"", "\"\"") + "\"", admin)) create.ExecuteNonQuery();
            }
            using (var file = File.OpenRead(path))
            {
                file.Position = start;
                PostgresTool("pg_restore", database, file, null, "--no-owner", "--no-acl", "--exit-on-error");
            }
            // The dump brings the catalogue views with it; the first use prepares the rest again.
            lock (PreparedDatabases) PreparedDatabases.Remove(database);
            CatalogueNames.TryRemove(database, out _);
            System.Threading.Interlocked.Increment(ref restores);
        }

        // The version and database written at the head of a backup, and where the dump starts;
        // anything else is not a backup, and SQL Server says so as error 3241.
        private static (string Version, string Database) ReadBackupHeader(string path, out long start)
        {
            var head = new List<byte>();
            using (var file = File.OpenRead(path))
            {
                for (int b = file.ReadByte(); b >= 0 && b != '\n' && head.Count < 1024; b = file.ReadByte()) head.Add((byte)b);
            }
            start = head.Count + 1;
            var line = Encoding.UTF8.GetString(head.ToArray());
            int space = line.IndexOf(' ', Math.Min(BackupMark.Length, line.Length));
            if (!line.StartsWith(BackupMark) || space < 0)
            {
                throw new SqlServerException(3241, "The media family on device '" + path + "' is incorrectly formed. SQL Server cannot process this media family.");
            }
            return (line.Substring(BackupMark.Length, space - BackupMark.Length), line.Substring(space + 1));
        }

        private static string FindDatabase(NpgsqlConnection admin, string name)
        {
            using (var find = new NpgsqlCommand("SELECT datname FROM pg_database WHERE lower(datname) = lower(@name)", admin))
            {
                find.Parameters.AddWithValue("name", name);
                return (string)find.ExecuteScalar();
            }
        }

        // Runs pg_dump or pg_restore on the PostgreSQL server of this stand-in, as this login.
        private void PostgresTool(string tool, string database, Stream input, Stream output, params string[] options)
        {
            var server = new NpgsqlConnectionStringBuilder(postgres);
            var start = new ProcessStartInfo(tool) { RedirectStandardInput = input != null, RedirectStandardOutput = output != null, RedirectStandardError = true };
            foreach (var option in options) start.ArgumentList.Add(option);
            start.ArgumentList.Add("--dbname=dbname='" + database.Replace(@"\", @"\\").Replace("'", @"\'") + "'");
            start.Environment["PGHOST"] = server.Host;
            start.Environment["PGPORT"] = server.Port.ToString();
            start.Environment["PGUSER"] = user;
            start.Environment["PGPASSWORD"] = password;
            using (var process = Process.Start(start))
            {
                var errors = process.StandardError.ReadToEndAsync();
                if (input != null)
                {
                    input.CopyTo(process.StandardInput.BaseStream);
                    process.StandardInput.Close();
                }
                if (output != null) process.StandardOutput.BaseStream.CopyTo(output);
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new SqlServerException(3013, (tool == "pg_dump" ? "BACKUP" : "RESTORE") + " DATABASE is terminating abnormally.\n" + errors.Result.Trim());
                }
            }
        }
    }
}
