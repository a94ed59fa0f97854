using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using Castle.MicroKernel.Registration;
using JalreRex.Commons.Services.DataBackup;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Windows.ProjectSession;
using Jalrerex.Container;
using Xunit;

namespace Tests
{
    // 018's backup and restore of a project database, as the main window's "Respaldar" and
    // "Restaurar" run them, on the SQL Server stand-in that .ci/build-and-test starts
    // (SQLSERVER_SERVER, SQLSERVER_USER, SQLSERVER_PASSWORD).
    public class BackupTests
    {
        private static object Scalar(string database, string sql)
        {
            using (var connection = SqlServerTests.Connect(database))
            {
                return new SqlCommand(sql, connection).ExecuteScalar();
            }
        }

        // The service for the selected project, as MainForm makes it, with the project's session
        // registered in the program's container.
        private static DataBaseBackupService Service(string database)
        {
            var proyecto = new ProjectSessionInfo
            {
                Path = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"),
                DataBaseName = database,
                UserId = Environment.GetEnvironmentVariable("SQLSERVER_USER"),
                Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD"),
            };
            IocContainer.Instance.SetContainer(null);
            Program.Container.Register(Component.For<ProjectSessionInfo>().Instance(proyecto));
            return new DataBaseBackupService(DatabaseServicesFactory.BuildSqlServerManagerFromInfoConexion(new InfoConexion(proyecto)));
        }

        [Fact]
        public void TheSampleProjectBackedUpAndRestoredUnderAnotherNameHoldsItsBudget()
        {
            ObraDemo.Open();
            string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            var service = Service(ObraDemo.DataBaseName);

            service.RespaldarBaseDeDatos(Program.Container.Resolve<ProjectSessionInfo>(), zip, true);
            service.VerificaServerCompatible(zip);
            service.RestaurarRespaldo(zip, "ObraDemo Restaurada");

            // The budget total of the sample's hand-worked figures: its concept lines' totals.
            Assert.Equal(48070m, Convert.ToDecimal(Scalar("ObraDemo Restaurada", "SELECT SUM(Total) FROM RenglonDePresupuesto WHERE TipoRenglonPresupuesto = 2")));
        }

        // A package in the service's own form whose database file is not a backup: the server
        // can't read it, and the check drops the database it made to try.
        [Fact]
        public void AFileThatIsNoBackupIsRefusedAsIncompatible()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "obra.bak"), "no es un respaldo");
            string zip = folder + ".zip";
            new ZipCompressor().Pack(zip, new Dictionary<string, string> { { Path.Combine(folder, "obra.bak"), "PRO - 1.0.0.118" } },
                new Dictionary<string, string> { { "ObrasNombresBD", "PRO - 1.0.0.118" }, { "ObrasNombresObrasDeAjuste", "" } });

            var error = Assert.Throws<IncompatibleBackupException>(() => Service("master").VerificaServerCompatible(zip));

            Assert.Equal(3241, ((SqlException)error.InnerException).Number);
            Assert.Equal(0, Scalar("master", "SELECT COUNT(*) FROM sys.databases WHERE name LIKE 'temp-%'"));
        }
    }
}
