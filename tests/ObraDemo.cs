using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using Castle.MicroKernel.Registration;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using Jalrerex.Container;
using JalreRex.Data;
using JalreRex.Commons.Services;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows.ProjectSession;

namespace Tests
{
    /// <summary>
    /// The sample project (tests/data/ObraDemo.sql) on the SQL Server stand-in, opened as the program opens a project:
    /// its session-list entry, the project context factory's context and that context's data session, whose provider
    /// builds the schema. The first call in a run makes the database afresh and loads the sample into it.
    /// </summary>
    public static class ObraDemo
    {
        public const string SessionId = "obra-demo";
        public const string DataBaseName = "ObraDemo";
        private static bool loaded;

        /// <summary>The program's container (a new one), with the sample's session list in a folder of its own.</summary>
        public static IProjectContext Open()
        {
            var session = new ProjectSessionInfo
            {
                ProjectSessionId = SessionId, Title = "Obra de demostración", DataBaseName = DataBaseName, ProjectTypeId = "proyectoPropuesta", ProjectRootId = 1,
                Modulo = DataRepositoryModule.PresupuestoProgramable, Path = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"),
                UserId = Environment.GetEnvironmentVariable("SQLSERVER_USER"), Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD"),
            };
            if (!loaded)
            {
                using (var connection = Connect(session, "master"))
                {
                    var exists = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @name", connection);
                    exists.Parameters.AddWithValue("@name", DataBaseName);
                    if ((int)exists.ExecuteScalar() > 0)
                        new SqlCommand("DROP DATABASE " + DataBaseName, connection).ExecuteNonQuery();
                    new SqlCommand("CREATE DATABASE " + DataBaseName, connection).ExecuteNonQuery();
                }
            }
            IocContainer.Instance.SetContainer(null);
            var container = Program.Container;
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            container.Register(Component.For<PathProviderService>().Instance(new PathProviderService(folder, null, null, null, null, null, null)).Named("obraDemoPaths").IsDefault());
            container.Resolve<ProjectSessionService>("projectInfoListService").SaveProjectSessionList(new List<ProjectSessionInfo> { session });

            IProjectContext context = container.Resolve<ProjectContextFactory>("projectContextFactory").GetProjectContext(SessionId);
            context.WorkSpaceDataSession.GetConnectionString();
            if (!loaded)
            {
                using (var connection = Connect(session, DataBaseName))
                    new SqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ObraDemo.sql")), connection).ExecuteNonQuery();
                loaded = true;
            }
            return context;
        }

        private static SqlConnection Connect(ProjectSessionInfo session, string database)
        {
            var connection = new SqlConnection(SQLServerConnectionStringFactory.CreateForDataBase(DataRepositoryType.Server, session.Path, database, session.UserId, session.Password, false));
            connection.Open();
            return connection;
        }
    }
}
