using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Data;
using JalreRex.Windows.ProjectSession;
using Opus.BusinessComponents;
using Opus.Modulo1.DatabaseUpdate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 044's version check, which the main window runs before it opens a budget project.
    /// </summary>
    public class DatabaseUpdateTests
    {
        // The sample is at the program's version; an old number of before 2015 is first renumbered into the
        // chain (1.0.0.175 is 3.0.0.1), and is then older than the program.
        [Fact]
        public void TheSampleProjectIsUpToDateAndAnOlderVersionIsNot()
        {
            ObraDemo.Open();
            var sesion = Program.Container.Resolve<ProjectSessionService>("projectInfoListService").GetProjectSessionInfo(ObraDemo.SessionId);
            Assert.True(DatabaseUpdateService.DatabaseIsUpToDate(sesion));

            FijarVersion(sesion, "1.0.0.175");
            try
            {
                Assert.False(DatabaseUpdateService.DatabaseIsUpToDate(sesion));
                Assert.Equal(new Version(3, 0, 0, 1), DatabaseUpdateService.ObtenerVersionEnBd(sesion));
            }
            finally
            {
                FijarVersion(sesion, "9.0.0.25");
            }
        }

        // An edited unit-of-work line whose unit price is 0 is converted (quantities of 0, the last one
        // taking the programmed quantity) instead of stopping the update with a division by zero.
        [Fact]
        public void Update3_0_0_15ConvertsAnEditedLineWithUnitPriceZero()
        {
            var dias = new Dictionary<DateTime, decimal> { { new DateTime(2026, 2, 2), 0m }, { new DateTime(2026, 2, 3), 0m } };
            SqlServerTests.CreateDatabase("Distribuciones");
            using (var connection = SqlServerTests.Connect("Distribuciones"))
            {
                new SqlCommand(@"CREATE TABLE [dbo].[DataBaseConfig] ([Version] nvarchar(50) NULL);
                    CREATE TABLE [dbo].[RenglonDePresupuesto] ([RenglonDePresupuestoId] int NOT NULL, [PrecioUnitario] decimal(28,10) NULL,
                    [TotalProgramado] decimal(28,10) NULL, [CantidadProgramada] decimal(28,10) NULL, [TipoRenglonPresupuesto] int NULL,
                    [CantidadesPorDia] varbinary(max) NULL, [DistribucionSemanal] varbinary(max) NULL, [DistribucionQuincenal] varbinary(max) NULL,
                    [DistribucionMensual] varbinary(max) NULL, [DistribucionesEditadas] int NULL);
                    INSERT INTO DataBaseConfig VALUES (N'3.0.0.14')", connection).ExecuteNonQuery();
                var insert = new SqlCommand("INSERT INTO RenglonDePresupuesto VALUES (1, 0, 0, 10, 2, @d, @d, @d, @d, 1)", connection);
                insert.Parameters.AddWithValue("@d", ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(dias));
                insert.ExecuteNonQuery();

                var strategy = new Strategy_3_0_0_15();
                strategy.SetConnection(connection);
                strategy.Update("3.0.0.15");

                var diario = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary((byte[])new SqlCommand("SELECT CantidadesPorDia FROM RenglonDePresupuesto", connection).ExecuteScalar());
                Assert.Equal(new[] { 0m, 10m }, diario.Values);
            }
        }

        private static void FijarVersion(ProjectSessionInfo sesion, string version)
        {
            using (var connection = new SqlConnection(SQLServerConnectionStringFactory.CreateForDataBase(DataRepositoryType.Server, sesion.Path, sesion.DataBaseName, sesion.UserId, sesion.Password, false)))
            {
                connection.Open();
                var command = new SqlCommand("UPDATE DataBaseConfig SET Version = @version", connection);
                command.Parameters.AddWithValue("@version", version);
                command.ExecuteNonQuery();
            }
        }
    }
}
