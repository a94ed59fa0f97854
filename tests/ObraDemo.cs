using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using Castle.MicroKernel.Registration;
using Jalrerex.Container;
using JalreRex.Commons.Services;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows.Application;
using JalreRex.Windows.ProjectSession;
using JalreRex.Windows.UserInterfaceModel;

// The program keeps one container a process (019's IocContainer.Instance), which each test that opens the program
// makes anew: run in parallel, one class's tests would find the container of another's.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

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
                SqlServerTests.CreateDatabase(DataBaseName);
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
                using (var connection = SqlServerTests.Connect(DataBaseName))
                    new SqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ObraDemo.sql")), connection).ExecuteNonQuery();
                loaded = true;
            }
            return context;
        }

        /// <summary>The sample opened as the selected project window of the program's application model.</summary>
        public static IProjectContext OpenInWindow()
        {
            var obra = Open();
            var aplicacion = Program.Container.Resolve<ApplicationModel>();
            var ventana = new ProjectWindow(SessionId, obra.ProjectTitle, 0) { UIInterface = obra };
            aplicacion.AddItem(ventana);
            aplicacion.ProjectWindows.Selected = ventana;
            return obra;
        }
    }
}
