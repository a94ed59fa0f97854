using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Windows.ProjectSession;
using Xunit;

namespace Tests
{
    // The first commit's SQL on the SQL Server stand-in (stubs/SqlServer), which .ci/build-and-test
    // starts with PostgreSQL and names in SQLSERVER_SERVER, SQLSERVER_USER and SQLSERVER_PASSWORD.
    public class SqlServerTests
    {
        private const string ProjectDatabase = "Proyecto Prueba";
        internal static readonly Lazy<string> Project = new Lazy<string>(CreateProject);

        internal static string ConnectionString(string database)
        {
            return new SqlConnectionStringBuilder
            {
                DataSource = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"),
                UserID = Environment.GetEnvironmentVariable("SQLSERVER_USER"),
                Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD"),
                InitialCatalog = database,
            }.ConnectionString;
        }

        // A small project database, made as the program's own schema scripts would make it.
        private static string CreateProject()
        {
            using (var connection = new SqlConnection(ConnectionString("master")))
            {
                connection.Open();
                new SqlCommand("CREATE DATABASE [" + ProjectDatabase + "]", connection).ExecuteNonQuery();
                connection.ChangeDatabase(ProjectDatabase);
                new SqlCommand(@"CREATE TABLE [dbo].[RenglonDePresupuesto] ([RenglonDePresupuestoId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
                    [RenglonPadreId] int NULL, [TipoRenglonPresupuesto] int NOT NULL, [Indice] int NOT NULL, [Nivel] int NOT NULL,
                    [Clave] nvarchar(50) NULL, [Descripcion] nvarchar(max) NULL, [PrecioUnitario] money NULL, [EstaProgramada] bit NOT NULL);
                    CREATE TABLE [dbo].[Cliente] ([ClienteId] int NOT NULL PRIMARY KEY, [Nombre] nvarchar(255) NULL);
                    CREATE TABLE [dbo].[ProyectoPropuesta] ([ProyectoPropuestaId] int NOT NULL PRIMARY KEY, [Nombre] nvarchar(255) NULL,
                    [ProjectTypeId] nvarchar(50) NULL, [FechaCreacion] datetime NULL, [Descripcion] nvarchar(max) NULL,
                    [ProtectionString] nvarchar(max) NULL, [Autor] nvarchar(255) NULL, [ClienteId] int NULL)", connection).ExecuteNonQuery();
                var insert = new SqlCommand(@"INSERT INTO RenglonDePresupuesto (TipoRenglonPresupuesto, Indice, Nivel, Clave, Descripcion, PrecioUnitario, EstaProgramada)
                    VALUES (@tipo, @indice, 0, @clave, @descripcion, @precio, 0)", connection);
                foreach (var (tipo, indice, clave) in new[] { (3, 2, "B"), (1, 1, "X"), (3, 1, "A") })
                {
                    insert.Parameters.Clear();
                    insert.Parameters.AddWithValue("@tipo", tipo);
                    insert.Parameters.AddWithValue("@indice", indice);
                    insert.Parameters.AddWithValue("@clave", clave);
                    insert.Parameters.AddWithValue("@descripcion", "Partida " + clave);
                    insert.Parameters.AddWithValue("@precio", 12.5m);
                    insert.ExecuteNonQuery();
                }
                new SqlCommand("INSERT INTO ProyectoPropuesta (ProyectoPropuestaId, Nombre, ProjectTypeId, FechaCreacion) VALUES (1, N'Prueba', N'proyectoPropuesta', GETDATE())", connection).ExecuteNonQuery();
            }
            return ProjectDatabase;
        }

        // The export's own path: the connection string made from the selected session, then
        // DatabaseClient's Connect and QueryTable (internal, as MemberAccessors calls them).
        private static DataTable QueryTable(string sql)
        {
            var session = new ProjectSessionInfo
            {
                Path = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"),
                DataBaseName = Project.Value,
                UserId = Environment.GetEnvironmentVariable("SQLSERVER_USER"),
                Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD"),
            };
            var client = new Data.DatabaseClient();
            Call(client, "Connect", SQLServerConnectionStringFactory.CreateForDataBase(session));
            try
            {
                return (DataTable)Call(client, "QueryTable", sql);
            }
            finally
            {
                Call(client, "Disconnect");
            }
        }

        internal static object Call(object target, string method, params object[] arguments)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        [Fact]
        public void ExportReadsTheTopBudgetLinesInOrder()
        {
            var table = QueryTable("SELECT * FROM RenglonDePresupuesto WHERE TipoRenglonPresupuesto = 3 order by Indice");

            Assert.Equal(new[] { "A", "B" }, table.Rows.Cast<DataRow>().Select(row => (string)row["Clave"]));
            Assert.Equal("PrecioUnitario", table.Columns[7].ColumnName);
            Assert.Equal(12.5m, table.Rows[0]["PrecioUnitario"]);
            Assert.Equal(false, table.Rows[0]["EstaProgramada"]);
        }

        // 017's listing as the program calls it: every database of the server that holds a project.
        [Fact]
        public void TheProjectListingFindsTheProjectDatabase()
        {
            var infoConexion = new InfoConexion(Environment.GetEnvironmentVariable("SQLSERVER_SERVER"),
                Environment.GetEnvironmentVariable("SQLSERVER_USER"), Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD"), false);

            var sessions = new Opus.Commons.Services.ProjectService().GetProjectSessionList(infoConexion, "Proyectos");

            var session = Assert.Single(sessions, s => s.DataBaseName == Project.Value);
            Assert.Equal("Prueba", session.Title);
            Assert.Equal(DataRepositoryModule.Budgeting, session.Modulo);
        }

        [Fact]
        public void ABadStatementComesBackAsASqlExceptionWithTheServersMessage()
        {
            var error = Assert.Throws<SqlException>(() => QueryTable("SELECT * FROM RenglonDePresupuestos"));

            Assert.Equal(208, error.Number);
            Assert.Contains("renglondepresupuestos", error.Message);
        }
    }
}
