/*
 * Helpers the other tests use to reach SQL Server databases. Connect opens a connection from the
 * SQLSERVER_* environment variables, and CreateDatabase drops and recreates a database through
 * master. The lazy Project field builds "Proyecto Prueba", with two tables and one
 * ProyectoPropuesta row, the first time its Value is read. Call invokes a non-public instance
 * method and rethrows that method's own exception.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Tests
{
    // The tests' databases on the SQL Server stand-in (stubs/SqlServer), which .ci/build-and-test
    // starts with PostgreSQL and names in SQLSERVER_SERVER, SQLSERVER_USER and SQLSERVER_PASSWORD.
    public class SqlServerTests
    {
        private const string ProjectDatabase = "Proyecto Prueba";
        /// <summary>
        /// Lazy runs CreateProject only on the first read of Value; every later read returns the
        /// same name without building the database again.
        /// </summary>
        internal static readonly Lazy<string> Project = new Lazy<string>(CreateProject);

        // An open connection to a database of the stand-in.
        internal static SqlConnection Connect(string database)
        {
            // The connection is handed back already open, and the caller is responsible for
            // disposing it.
            var connection = new SqlConnection(new SqlConnectionStringBuilder
            {
                DataSource = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"),
                UserID = Environment.GetEnvironmentVariable("SQLSERVER_USER"),
                Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD"),
                InitialCatalog = database,
            }.ConnectionString);
            connection.Open();
            return connection;
        }

        // A database of the stand-in made afresh, dropped first if a run before left it there.
        internal static void CreateDatabase(string database)
        {
            using (var connection = Connect("master"))
            {
                var exists = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @name", connection);
                exists.Parameters.AddWithValue("@name", database);
                // COUNT(*) comes back from ExecuteScalar as an int, so the cast holds; a count
                // above zero means an earlier run left the database behind.
                if ((int)exists.ExecuteScalar() > 0)
                    new SqlCommand("DROP DATABASE [" + database + "]", connection).ExecuteNonQuery();
                // The drop comes first so that CREATE does not fail on a name that already exists.
                new SqlCommand("CREATE DATABASE [" + database + "]", connection).ExecuteNonQuery();
            }
        }

        // A small project database, made as the program's own schema scripts would make it.
        private static string CreateProject()
        {
            CreateDatabase(ProjectDatabase);
            using (var connection = Connect(ProjectDatabase))
            {
                // Creates Cliente and ProyectoPropuesta; ProyectoPropuesta.ClienteId is declared
                // with no foreign key to Cliente.
                new SqlCommand(@"CREATE TABLE [dbo].[Cliente] ([ClienteId] int NOT NULL PRIMARY KEY, [Nombre] nvarchar(255) NULL);
                    CREATE TABLE [dbo].[ProyectoPropuesta] ([ProyectoPropuestaId] int NOT NULL PRIMARY KEY, [Nombre] nvarchar(255) NULL,
                    [ProjectTypeId] nvarchar(50) NULL, [FechaCreacion] datetime NULL, [Descripcion] nvarchar(max) NULL,
                    [ProtectionString] nvarchar(max) NULL, [Autor] nvarchar(255) NULL, [ClienteId] int NULL)", connection).ExecuteNonQuery();
                // One project row with id 1, name Prueba and type proyectoPropuesta, dated with
                // the server's clock; its other columns stay null.
                new SqlCommand("INSERT INTO ProyectoPropuesta (ProyectoPropuestaId, Nombre, ProjectTypeId, FechaCreacion) VALUES (1, N'Prueba', N'proyectoPropuesta', GETDATE())", connection).ExecuteNonQuery();
            }
            // The database name returned here is what Project.Value yields to its readers.
            return ProjectDatabase;
        }

        internal static object Call(object target, string method, params object[] arguments)
        {
            try
            {
                // GetMethod looks only for non-public instance methods, so a public method name
                // finds nothing.
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the inner exception with its own stack trace, so callers see the
                // invoked method's exception rather than the reflection wrapper. The bare throw
                // after it is never reached; it only ends the catch block.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
