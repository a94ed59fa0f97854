using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Data;
using JalreRex.Windows.ProjectSession;
using Opus.BusinessComponents;
using Opus.Modulo1.DatabaseUpdate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 044's version check, which the main window runs before it opens a budget project, and its update steps.
    /// </summary>
    public class DatabaseUpdateTests
    {
        // The sample is at the program's version; an old number of before 2015 is first renumbered into the
        // chain (1.0.0.175 is 3.0.0.1), and is then older than the program.
        [Fact]
        public void TheSampleProjectIsUpToDateAndAnOlderVersionIsNot()
        {
            // Open loads the sample on the first call of the run and saves a session list holding
            // "obra-demo", so the lookup below finds it.
            ObraDemo.Open();
            // This is the same named service ObraDemo.Open saved the session list into. The
            // returned session carries the server, database and credentials that FijarVersion
            // connects with.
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
            // There are two days, both with quantity 0. The same serialized dictionary is stored
            // below in the daily column and in all three distribution columns.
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
                // Values go in column order: id 1, PrecioUnitario 0, TotalProgramado 0,
                // CantidadProgramada 10, TipoRenglonPresupuesto 2, the four blobs, then
                // DistribucionesEditadas 1. A unit price of 0 together with a programmed quantity
                // of 10 is the case under test.
                var insert = new SqlCommand("INSERT INTO RenglonDePresupuesto VALUES (1, 0, 0, 10, 2, @d, @d, @d, @d, 1)", connection);
                // The blob is written with ByteEncodedType over IDictionary<DateTime, decimal>.
                // The read below decodes it with the same type argument.
                insert.Parameters.AddWithValue("@d", ByteEncodedType<IDictionary<DateTime, decimal>>.ToByte(dias));
                insert.ExecuteNonQuery();

                var strategy = new Strategy_3_0_0_15();
                // The strategy runs its SQL on this already open connection, so SetConnection has
                // to come before Update.
                strategy.SetConnection(connection);
                strategy.Update("3.0.0.15");

                var diario = ByteEncodedType<IDictionary<DateTime, decimal>>.ToDictionary((byte[])new SqlCommand("SELECT CantidadesPorDia FROM RenglonDePresupuesto", connection).ExecuteScalar());
                // 0 then 10 means the later day holds all 10 of CantidadProgramada and the earlier
                // day keeps 0.
                Assert.Equal(new[] { 0m, 10m }, diario.Values);
            }
        }

        // Step 3.0.0.77 renumbers the special hourly-cost factors (ids over 12) from 13 on; two
        // machines whose configurations use the same two factors keep pointing at those factors.
        [Fact]
        public void Update3_0_0_77KeepsEachConfigurationOnItsFactor()
        {
            SqlServerTests.CreateDatabase("Factores CH");
            using (var connection = SqlServerTests.Connect("Factores CH"))
            {
                // Two factors, ids 20 and 21 (both over 12), have standby percentages 50 and 75.
                // Each of two machines (ConfiguracionEquipoId 1 and 2) has one configuration per
                // factor, and each configuration copies its factor's percentage. That lets the
                // join after the update tell whether every configuration still points at the right
                // factor.
                new SqlCommand(@"CREATE TABLE [dbo].[DataBaseConfig] ([Version] nvarchar(50) NULL);
                    CREATE TABLE [dbo].[FactorEquipoCH] ([FactorEquipoCHId] int NOT NULL PRIMARY KEY, [Categoria] int NULL, [PorcentajeEnEspera] decimal(18, 4) NULL, [PorcentajeInactivo] decimal(18, 4) NULL);
                    CREATE TABLE [dbo].[ConfiguracionFactorEquipoCH] ([ConfiguracionFactorEquipoCHId] int NOT NULL PRIMARY KEY, [PorcentajeEnEspera] decimal(18, 4) NULL, [PorcentajeInactivo] decimal(18, 4) NULL, [FactorEquipoCHId] int NULL, [ConfiguracionEquipoId] int NULL);
                    INSERT INTO DataBaseConfig VALUES (N'3.0.0.76');
                    INSERT INTO FactorEquipoCH VALUES (20, 2, 50, 0), (21, 3, 75, 0);
                    INSERT INTO ConfiguracionFactorEquipoCH VALUES (1, 50, 0, 20, 1), (2, 75, 0, 21, 1), (3, 50, 0, 20, 2), (4, 75, 0, 21, 2)", connection).ExecuteNonQuery();

                var strategy = new Strategy_3_0_0_77();
                strategy.SetConnection(connection);
                strategy.Update("3.0.0.77");

                // Each configuration carries its factor's standby percentage, so the join finds all four.
                Assert.Equal(4, new SqlCommand(@"SELECT COUNT(*) FROM ConfiguracionFactorEquipoCH c JOIN FactorEquipoCH f
                    ON f.FactorEquipoCHId = c.FactorEquipoCHId AND f.PorcentajeEnEspera = c.PorcentajeEnEspera", connection).ExecuteScalar());
            }
        }

        // Step 1.0.0.147 writes each overhead line as the value list of its insert; a fractional value
        // keeps its point on a machine whose culture writes a decimal comma.
        [Fact]
        public void AnOverheadLineListsAFractionalValueWithAPointOnACommaCulture()
        {
            // Sobrecosto is looked up by full name in the assembly that holds Strategy_1_0_0_147.
            // Only ValorMn is set; every other value stays at its default and appears as 0 in the
            // expected list.
            var sobrecosto = Activator.CreateInstance(typeof(Strategy_1_0_0_147).Assembly.GetType("Opus.Modulo1.DatabaseUpdate.Sobrecosto"));
            sobrecosto.GetType().GetProperty("ValorMn").SetValue(sobrecosto, 10.5m);
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            // es-ES writes 10.5 as "10,5". Inside a VALUES list that would read as two values, so
            // the culture is switched for the assertion only.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
            try
            {
                // The expected list has thirteen entries. The first two and the sixth are
                // parameter names, and ValorMn is the seventh.
                Assert.Equal("@Nombre, @Descripcion, 0, 0, 0, @Expresion, 10.5, 0, 0, 0, 0, 0, 0", sobrecosto.ToString());
            }
            finally
            {
                // This restores the thread's culture, so later tests on the same thread format
                // numbers as before.
                System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        // Step 1.0.0.147 moves the sheet's stored overheads into the Sobrecosto table; a label with an
        // apostrophe is written as it reads.
        [Fact]
        public void Update1_0_0_147KeepsAnApostropheInAnOverheadsLabel()
        {
            var ensamblado = typeof(Strategy_1_0_0_147).Assembly;
            var tipo = ensamblado.GetType("Opus.Modulo1.DatabaseUpdate.SobrecostoBridge");
            // GetUninitializedObject runs no constructor. Only the three properties set below hold
            // values, and everything else keeps its type's default.
            var formula = FormatterServices.GetUninitializedObject(tipo);
            // The enum value is parsed by its name, FormulaSistema, from the TipoDeSobrecosto type
            // found in the same assembly.
            tipo.GetProperty("TipoSobrecosto").SetValue(formula, Enum.Parse(ensamblado.GetType("Opus.Modulo1.DatabaseUpdate.TipoDeSobrecosto"), "FormulaSistema"));
            tipo.GetProperty("Variable").SetValue(formula, "IO");
            tipo.GetProperty("Etiqueta").SetValue(formula, "Indirectos d'oficina");
            // The list's element type is built with MakeGenericType at run time, so it is handled
            // through the non-generic IList to add the object.
            var lista = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(tipo));
            lista.Add(formula);
            var sobrecostos = new MemoryStream();
            // The binder changes the type names written into the stream, so the blob names the
            // budget's domain types rather than the bridge types.
            new BinaryFormatter { Binder = new TiposDelPresupuesto() }.Serialize(sobrecostos, lista);

            SqlServerTests.CreateDatabase("Sobrecostos");
            using (var connection = SqlServerTests.Connect("Sobrecostos"))
            {
                new SqlCommand(@"CREATE TABLE [dbo].[DataBaseConfig] ([Version] nvarchar(50) NULL);
                    CREATE TABLE [dbo].[hibernate_unique_key] ([next_hi] int NULL);
                    CREATE TABLE [dbo].[HojaDePresupuesto] ([HojaDePresupuestoId] int NOT NULL, [Sobrecostos] varbinary(max) NULL, [TipoDePieDePrecios] int NULL);
                    CREATE TABLE [dbo].[RenglonDePresupuesto] ([RenglonDePresupuestoId] int NOT NULL, [Sobrecostos] varbinary(max) NULL, [TipoDePieDePrecios] int NULL);
                    CREATE TABLE [dbo].[Sobrecosto] ([SobrecostoId] int NOT NULL, [Nombre] nvarchar(50) NULL, [Descripcion] nvarchar(255) NULL, [Tipo] int NULL,
                    [Posicion] int NULL, [HojaDePresupuestoId] int NULL, [RenglonDePresupuestoId] int NULL, [Expresion] nvarchar(max) NULL,
                    [ValorMn] decimal(28,10) NULL, [ValorMe] decimal(28,10) NULL, [ValorMo] decimal(28,10) NULL, [SumaEnTotal] int NULL, [SeImprime] int NULL,
                    [IngresoDeFinanciamiento] int NULL, [EgresoDeFinanciamiento] int NULL, [ResultadoMn] decimal(28,10) NULL, [ResultadoMe] decimal(28,10) NULL,
                    [ResultadoMo] decimal(28,10) NULL, [ResultadoTotalMo] decimal(28,10) NULL);
                    INSERT INTO DataBaseConfig VALUES (N'1.0.0.146');
                    INSERT INTO hibernate_unique_key VALUES (1)", connection).ExecuteNonQuery();
                // Sheet 1 gets the serialized list, with TipoDePieDePrecios 0.
                var insert = new SqlCommand("INSERT INTO HojaDePresupuesto VALUES (1, @s, 0)", connection);
                insert.Parameters.AddWithValue("@s", sobrecostos.ToArray());
                insert.ExecuteNonQuery();

                var strategy = new Strategy_1_0_0_147();
                strategy.SetConnection(connection);
                strategy.Update("1.0.0.147");

                // The row is found by Nombre, which holds the Variable "IO". Its Descripcion must
                // equal the Etiqueta with the apostrophe kept.
                Assert.Equal("Indirectos d'oficina", new SqlCommand("SELECT Descripcion FROM Sobrecosto WHERE Nombre = N'IO'", connection).ExecuteScalar());
            }
        }

        // Writes the stand-ins of the overheads under the names of the budget's own types, as the
        // program stored them.
        private class TiposDelPresupuesto : SerializationBinder
        {
            /// <summary>
            /// Only SobrecostoBridge and TipoDeSobrecosto are renamed. Any other type gets a null
            /// typeName and keeps the formatter's own name. A null assemblyName likewise keeps the
            /// real assembly name.
            /// </summary>
            public override void BindToName(Type tipo, out string assemblyName, out string typeName)
            {
                assemblyName = null;
                typeName = tipo.Name == "SobrecostoBridge" ? "Opus.BusinessDomain.Presupuesto.Sobrecosto"
                    : tipo.Name == "TipoDeSobrecosto" ? "Opus.BusinessDomain.Presupuesto.TipoDeSobrecosto" : null;
            }

            /// <summary>
            /// Returning null leaves type resolution to the formatter. The test only serializes, so
            /// this path is not used.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                return null;
            }
        }

        /// <summary>
        /// The connection string is built from the session's server, database and credentials as a
        /// server repository. The UPDATE has no WHERE clause, so every DataBaseConfig row takes the
        /// version.
        /// </summary>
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
