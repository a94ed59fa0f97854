// Stand-in for Microsoft SQL Server: one client connection. Reads the TDS requests that
// System.Data.SqlClient sends (pre-login, login, SQL batches, RPC calls such as sp_executesql,
// transaction requests, attention) and answers them from a PostgreSQL connection.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
    public partial class TdsSession
    {
        private const string ServerName = "SQLSERVER";
        private static readonly HashSet<string> PreparedDatabases = new HashSet<string>();
        private static readonly ConcurrentDictionary<string, Dictionary<string, string>> CatalogueNames = new ConcurrentDictionary<string, Dictionary<string, string>>();

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly string postgres;
        private readonly BlockingCollection<(byte Type, byte Status, byte[] Data)> requests = new BlockingCollection<(byte, byte, byte[])>();
        private int packetSize = 4096;
        private string user, password, loginDatabase, database;
        private NpgsqlConnection connection;
        private NpgsqlTransaction transaction;
        private volatile NpgsqlCommand running;
        private long transactionId;

        public TdsSession(TcpClient client, string postgres)
        {
            this.client = client;
            stream = client.GetStream();
            this.postgres = postgres;
        }

        public void Run()
        {
            new System.Threading.Thread(ReadRequests) { IsBackground = true }.Start();
            try
            {
                foreach (var request in requests.GetConsumingEnumerable())
                {
                    var response = new TdsWriter();
                    // A reset with the skip-transaction flag (0x10) also rolls back the open
                    // transaction here; SQL Server keeps the transaction for that flag.
                    if ((request.Status & 0x18) != 0 && connection != null) Reset();
                    switch (request.Type)
                    {
                        case 0x12: PreLogin(response); break;
                        case 0x10: Login(request.Data, response); break;
                        case 0x01: Batch(request.Data, response); break;
                        case 0x03: Rpc(request.Data, response); break;
                        case 0x0E: TransactionRequest(request.Data, response); break;
                        case 0x06: response.DoneToken(TdsWriter.Done, TdsWriter.DoneAttention, 0); break;
                    }
                    if (!response.IsEmpty) response.Send(stream, packetSize);
                }
            }
            catch (Exception e) when (!(e is IOException || e is ObjectDisposedException))
            {
                Console.Error.WriteLine("Session closed: " + e);
            }
            catch (Exception) { }
            finally
            {
                connection?.Dispose();
                client.Dispose();
            }
        }

        private void ReadRequests()
        {
            try
            {
                var message = new MemoryStream();
                var header = new byte[8];
                while (true)
                {
                    ReadExactly(header);
                    var body = new byte[((header[2] << 8) | header[3]) - 8];
                    ReadExactly(body);
                    if (header[0] == 0x06)
                    {
                        try { running?.Cancel(); } catch (Exception) { }
                    }
                    message.Write(body, 0, body.Length);
                    if ((header[1] & 1) == 0) continue;
                    requests.Add((header[0], header[1], message.ToArray()));
                    message.SetLength(0);
                }
            }
            catch (Exception)
            {
                requests.CompleteAdding();
            }
        }

        private void ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
        }

        private void PreLogin(TdsWriter response)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off)
            var options = new byte[] { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF };
            response.Bytes(options);
            response.Bytes(new byte[] { 16, 0, 0x10, 0x00, 0, 0 });
            // Encryption is answered as not supported (0x02), so the login goes without TLS; SQL
            // Server can encrypt the login and the session.
            response.Byte(0x02);
            response.Byte(0);
            response.Byte(0);
        }

        private static string LoginString(byte[] data, int at, bool password = false)
        {
            int offset = BitConverter.ToUInt16(data, at), length = BitConverter.ToUInt16(data, at + 2) * 2;
            var bytes = new byte[length];
            Array.Copy(data, offset, bytes, 0, length);
            if (password)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    int b = bytes[i] ^ 0xA5;
                    bytes[i] = (byte)(((b << 4) & 0xF0) | (b >> 4));
                }
            }
            return Encoding.Unicode.GetString(bytes);
        }

        private void Login(byte[] data, TdsWriter response)
        {
            // Any size from 512 up is taken; SQL Server caps the packet size at 32767.
            packetSize = Math.Max(512, BitConverter.ToInt32(data, 8));
            user = LoginString(data, 40);
            password = LoginString(data, 44, true);
            var requested = LoginString(data, 68);
            try
            {
                // With no database named, master is opened; SQL Server opens the login's default
                // database instead.
                loginDatabase = Open(string.IsNullOrEmpty(requested) ? "master" : requested);
            }
            catch (PostgresException e) when (e.SqlState == "28P01" || e.SqlState == "28000")
            {
                LoginFailed(response, 18456, "Login failed for user '" + user + "'.");
                return;
            }
            catch (SqlServerException e)
            {
                LoginFailed(response, e.Number, e.Message);
                return;
            }
            response.EnvChange(1, loginDatabase, "master");
            response.EnvChange(7, TdsWriter.Collation, new byte[0]);
            response.EnvChange(2, "us_english", "");
            response.LoginAck();
            response.EnvChange(4, packetSize.ToString(), "4096");
            response.DoneToken(TdsWriter.Done, 0, 0);
        }

        private void LoginFailed(TdsWriter response, int number, string message)
        {
            response.Message(true, number, 1, 14, message, ServerName);
            response.DoneToken(TdsWriter.Done, TdsWriter.DoneError, 0);
        }

        private NpgsqlConnection Connect(string pgDatabase)
        {
            var builder = new NpgsqlConnectionStringBuilder(postgres) { Username = user, Password = password, Database = pgDatabase, SearchPath = "public,sys" };
            var result = new NpgsqlConnection(builder.ConnectionString);
            result.Open();
            return result;
        }

        // Opens the PostgreSQL database that stands for the named SQL Server database and returns
        // its name as stored; "master" is PostgreSQL's "postgres".
        private string Open(string name)
        {
            string found;
            using (var admin = Connect("postgres"))
            using (var command = new NpgsqlCommand("SELECT datname FROM pg_database WHERE lower(datname) = lower(@name) AND datallowconn", admin))
            {
                command.Parameters.AddWithValue("name", name.Equals("master", StringComparison.OrdinalIgnoreCase) ? "postgres" : name);
                found = (string)command.ExecuteScalar();
            }
            if (found == null)
            {
                throw new SqlServerException(4060, "Cannot open database \"" + name + "\" requested by the login. The login failed.");
            }
            var opened = Connect(found);
            lock (PreparedDatabases)
            {
                if (!PreparedDatabases.Contains(found))
                {
                    using (var command = new NpgsqlCommand(Catalogue.Setup, opened)) command.ExecuteNonQuery();
                    opened.ReloadTypes();
                    PreparedDatabases.Add(found);
                }
            }
            transaction?.Dispose();
            transaction = null;
            connection?.Dispose();
            connection = opened;
            database = found == "postgres" ? "master" : found;
            return database;
        }

        private void Reset()
        {
            try
            {
                transaction?.Rollback();
            }
            catch (Exception) { }
            transaction = null;
            if (database != loginDatabase || RestoredSinceLastReset()) Open(loginDatabase);
        }

        private void Batch(byte[] data, TdsWriter response)
        {
            int headers = BitConverter.ToInt32(data, 0);
            var sql = Encoding.Unicode.GetString(data, headers, data.Length - headers);
            Execute(sql, new List<NpgsqlParameter>(), response, TdsWriter.Done);
        }

        private void Execute(string sql, List<NpgsqlParameter> parameters, TdsWriter response, byte done)
        {
            if (BackupOrRestore(sql, parameters, response, done)) return;
            var statements = Translator.Translate(sql);
            if (statements.Count == 0) response.DoneToken(done, 0, 0);
            for (int s = 0; s < statements.Count; s++)
            {
                var statement = statements[s];
                ushort more = s < statements.Count - 1 ? TdsWriter.DoneMore : (ushort)0;
                try
                {
                    Execute(statement, parameters, response, done, more);
                }
                catch (Exception e) when (!(e is System.IO.IOException))
                {
                    var error = SqlServerException.From(e);
                    Console.Error.WriteLine(error.Number + " " + error.Message + "\n  in: " + (statement.Sql ?? statement.Kind + " " + statement.Name));
                    if (e is PostgresException && transaction != null) RollbackToSavepoint();
                    response.Message(true, error.Number, 1, error.Class, error.Message, ServerName);
                    response.DoneToken(done, (ushort)(TdsWriter.DoneError | more), 0);
                }
            }
        }

        private void RollbackToSavepoint()
        {
            try
            {
                transaction.Rollback("statement");
            }
            catch (Exception) { }
        }

        private void Execute(Statement statement, List<NpgsqlParameter> parameters, TdsWriter response, byte done, ushort more)
        {
            switch (statement.Kind)
            {
                case StatementKind.Ignore:
                    response.DoneToken(done, more, 0);
                    return;
                case StatementKind.Use:
                    var old = database;
                    Open(statement.Name);
                    response.EnvChange(1, database, old);
                    response.DoneToken(done, more, 0);
                    return;
                case StatementKind.CreateDatabase:
                case StatementKind.DropDatabase:
                    using (var admin = Connect("postgres"))
                    {
                        string sql;
                        if (statement.Kind == StatementKind.CreateDatabase)
                        {
                            sql = "CREATE DATABASE \"" + statement.Name.Replace("\"", "\"\"") + "\"";
                        }
                        else
                        {
                            string found;
                            using (var find = new NpgsqlCommand("SELECT datname FROM pg_database WHERE lower(datname) = lower(@name)", admin))
                            {
                                find.Parameters.AddWithValue("name", statement.Name);
                                found = (string)find.ExecuteScalar();
                            }
                            if (found == null) throw new SqlServerException(3701, "Cannot drop the database '" + statement.Name + "', because it does not exist or you do not have permission.");
                            NpgsqlConnection.ClearAllPools();
                            // A database made again under this name is prepared again (its catalogue views).
                            lock (PreparedDatabases) PreparedDatabases.Remove(found);
                            sql = "DROP DATABASE \"" + found.Replace("\"", "\"\"") + "\" WITH (FORCE)";
                            lock (PreparedDatabases) PreparedDatabases.Remove(found);  // one made again under this name is prepared again
                        }
                        using (var command = new NpgsqlCommand(sql, admin)) command.ExecuteNonQuery();
                    }
                    response.DoneToken(done, more, 0);
                    return;
            }
            var catalogue = Names();
            if (transaction != null) transaction.Save("statement");
            using (var command = new NpgsqlCommand(statement.Sql, connection, transaction))
            {
                foreach (var parameter in parameters)
                {
                    if (statement.Sql.IndexOf("@" + parameter.ParameterName, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        command.Parameters.Add(parameter.Clone());
                    }
                }
                running = command;
                try
                {
                    int affected;
                    bool results = false;
                    using (var reader = command.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount == 0) continue;
                            results = true;
                            var rows = new List<object[]>();
                            while (reader.Read())
                            {
                                var values = new object[reader.FieldCount];
                                for (int i = 0; i < values.Length; i++)
                                {
                                    try { values[i] = reader.GetValue(i); }
                                    catch (InvalidCastException) { values[i] = reader.GetFieldValue<string>(i); }
                                }
                                rows.Add(values);
                            }
                            var columns = new Column[reader.FieldCount];
                            for (int i = 0; i < columns.Length; i++)
                            {
                                var name = reader.GetName(i);
                                if (statement.Names.TryGetValue(name, out var written) || catalogue.TryGetValue(name, out written)) name = written;
                                columns[i] = Column.For(name, reader.GetFieldType(i), reader.GetDataTypeName(i), rows, i);
                            }
                            response.ColumnMetadata(columns);
                            foreach (var row in rows) response.Row(columns, row);
                            response.DoneToken(done, (ushort)(more | TdsWriter.DoneCount), rows.Count);
                        }
                        while (reader.NextResult());
                        reader.Close();
                        affected = reader.RecordsAffected;
                    }
                    if (!results) response.DoneToken(done, (ushort)(more | (affected >= 0 ? TdsWriter.DoneCount : 0)), Math.Max(0, affected), 0xC5);
                }
                finally
                {
                    running = null;
                }
            }
            foreach (var comment in statement.Comments)
            {
                using (var command = new NpgsqlCommand(comment, connection, transaction)) command.ExecuteNonQuery();
            }
            if (statement.Comments.Count > 0) CatalogueNames.TryRemove(database, out _);
            if (transaction != null) transaction.Release("statement");
        }

        private Dictionary<string, string> Names()
        {
            return CatalogueNames.GetOrAdd(database, _ =>
            {
                var names = new Dictionary<string, string>();
                using (var command = new NpgsqlCommand(Catalogue.Names, connection, transaction))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read()) names[reader.GetString(0).ToLowerInvariant()] = reader.GetString(0);
                }
                return names;
            });
        }

        // One request may hold several calls (SqlClient's batched commands), one after another.
        private void Rpc(byte[] data, TdsWriter response)
        {
            var reader = new RpcReader(data);
            while (reader.NextCall())
            {
                var procedure = reader.Procedure();
                var parameters = new List<(string Name, object Value, NpgsqlDbType Type)>();
                while (!reader.AtEnd) parameters.Add(reader.Parameter());
                // Only sp_executesql runs; any other procedure gets error 2812, which SQL Server
                // gives only when the procedure does not exist.
                if (procedure != "sp_executesql" || parameters.Count == 0)
                {
                    response.Message(true, 2812, 62, 16, "Could not find stored procedure '" + procedure + "'.", ServerName);
                    response.DoneToken(TdsWriter.DoneProc, TdsWriter.DoneError, 0);
                    continue;
                }
                var values = new List<NpgsqlParameter>();
                for (int i = 2; i < parameters.Count; i++)
                {
                    var (name, value, type) = parameters[i];
                    values.Add(new NpgsqlParameter(name.TrimStart('@'), type) { Value = value ?? DBNull.Value });
                }
                Execute((string)parameters[0].Value, values, response, TdsWriter.DoneInProc);
                response.Byte(0x79);
                response.Int(0);
                response.DoneToken(TdsWriter.DoneProc, reader.AtLastCall ? (ushort)0 : TdsWriter.DoneMore, 0);
            }
        }

        private void TransactionRequest(byte[] data, TdsWriter response)
        {
            int headers = BitConverter.ToInt32(data, 0);
            int type = BitConverter.ToUInt16(data, headers);
            var descriptor = BitConverter.GetBytes(transactionId);
            // Only begin (5), commit (7) and rollback (8) act; a save point (9) gets a bare DONE,
            // and the isolation level and name sent with a begin are ignored, though SQL Server
            // applies them.
            switch (type)
            {
                case 5:
                    transaction = connection.BeginTransaction();
                    descriptor = BitConverter.GetBytes(++transactionId);
                    response.EnvChange(8, descriptor, new byte[0]);
                    break;
                case 7:
                case 8:
                    if (transaction != null)
                    {
                        if (type == 7) transaction.Commit(); else transaction.Rollback();
                        transaction.Dispose();
                        transaction = null;
                    }
                    response.EnvChange(type == 7 ? (byte)9 : (byte)10, new byte[0], descriptor);
                    break;
            }
            response.DoneToken(TdsWriter.Done, 0, 0);
        }
    }
}
