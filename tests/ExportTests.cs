using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Windows.ProjectSession;
using Xunit;

namespace Tests
{
    // The export dialog's job as ExportWork calls it: the budget read (037's MemberAccessors.LoadBudget over DatabaseClient)
    // of the sample project ObraDemo on the SQL Server stand-in, every statement of which must be answered, and the
    // writing of the work's tables (SaveProject, through the Visual FoxPro stand-in) into the copied templates. The line
    // B-01, the only one on C-02, is given a description of its own, which the work's resource C-02 takes.
    public class ExportTests
    {
        [Fact]
        public void TheExportWritesTheBudgetLinesOfTheSampleProjectInTreeOrder()
        {
            ObraDemo.Open();
            // The dialog's copy of the templates: CONV*.DBF/.FPT as the work's OBRA*.DBF/.FPT in a new folder.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            foreach (string template in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(ExportTests).Assembly.Location), "Importadores", "OPUS2010", "CONV")))
            {
                File.Copy(template, Path.Combine(folder, Path.GetFileName(template).Replace("CONV", "OBRA")));
            }

            var session = new ProjectSessionInfo
            {
                Path = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"),
                DataBaseName = ObraDemo.DataBaseName,
                UserId = Environment.GetEnvironmentVariable("SQLSERVER_USER"),
                Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD"),
            };
            var exporter = new Exporter.MemberAccessors();
            SqlServerTests.Call(exporter, "SetReportInfo", null, "OBRA", folder, new LabelControl(), SQLServerConnectionStringFactory.CreateForDataBase(session));

            SetLineDescription("Muro de block de 15 cm aparente");
            try
            {
                exporter.LoadBudget();
            }
            finally
            {
                SetLineDescription("Muro de block de 15 cm");
            }

            // The groupings under the root by their line keys, the concepts by their resources' keys.
            var lines = exporter.GetBudgetLineRows();
            Assert.Equal(new[] { "A", "C-03", "C-01", "B", "C-02" }, lines.Select(line => line.PreComment));
            Assert.Equal(new[] { 1m, 40m, 50m, 1m, 80m }, lines.Select(line => line.PreVolume));
            Assert.Equal(new[] { 0, 1, 1, 0, 4 }, lines.Select(line => line.Pre_idpad));
            Assert.Equal(new[] { "*", "-", "-", "*", "-" }, lines.Select(line => line.Pre_signo));
            Assert.Equal(new[] { "CIM", "ALB" }, exporter.GetGroupingRows().Select(grouping => grouping.Familia));
            // The concepts and the hourly cost take the sheet's price footer (IO 10 %, IC 5 %, UT 10 %), read through the right
            // join and matched by the project's footer names.
            var margins = exporter.GetOverheadRows().ToDictionary(row => row.Nombre, row => new[] { row.Indirectos, row.Indirecto2, row.Financia, row.Utilidad });
            Assert.Equal(new[] { "C-01", "C-02", "C-03", "CH-01" }, margins.Keys.OrderBy(key => key));
            Assert.Equal(new[] { 10m, 5m, 0m, 10m }, margins["C-02"]);
            // The hourly cost's equipment row comes from its CostoHorario row: its economic life and its operation.
            var horario = Assert.Single(exporter.GetHourlyCostRows());
            Assert.Equal(new object[] { "CH-01", 8000m, 125m }, new object[] { horario.NOMBRE, horario.VIDA_UTIL, horario.GrossSalary });

            // The budget table of the work, read back through the exporter's own runner, holds the lines and their volumes.
            exporter.SaveProject();
            var runner = new Dbf.CommandRunner();
            runner.Abrir_Conexion(folder);
            var budget = (DataTable)SqlServerTests.Call(runner, "ObtenerTodo", "SELECT * FROM 'OBRA1'", "OBRA1");
            var resources = (DataTable)SqlServerTests.Call(runner, "ObtenerTodo", "SELECT * FROM 'OBRAP'", "OBRAP");
            var settings = (DataTable)SqlServerTests.Call(runner, "ObtenerTodo", "SELECT * FROM 'OBRAC'", "OBRAC");
            runner.Cerrar_Conexion();
            Assert.Equal(new[] { "A", "C-03", "C-01", "B", "C-02" }, budget.Rows.Cast<DataRow>().Select(row => ((string)row["PRECOMMENT"]).Trim()));
            Assert.Equal(new[] { 1m, 40m, 50m, 1m, 80m }, budget.Rows.Cast<DataRow>().Select(row => (decimal)row["PREVOLUME"]));
            Assert.Equal("Muro de block de 15 cm aparente", resources.Rows.Cast<DataRow>().Single(row => ((string)row["NOMBRE"]).Trim() == "C-02")["DESCRIPCIO"]);
            Assert.Equal(new object[] { new DateTime(2026, 2, 2), new DateTime(2026, 4, 30) }, new[] { settings.Rows[0]["OBRFINI"], settings.Rows[0]["OBRFTER"] });
        }

        [Fact]
        public void TheExportTakesAConceptLineWithNoResourceAndItsOwnPriceFooter()
        {
            ObraDemo.Open();
            var session = new ProjectSessionInfo
            {
                Path = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"),
                DataBaseName = ObraDemo.DataBaseName,
                UserId = Environment.GetEnvironmentVariable("SQLSERVER_USER"),
                Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD"),
            };
            var exporter = new Exporter.MemberAccessors();
            SqlServerTests.Call(exporter, "SetReportInfo", null, "OBRA", Path.GetTempPath(), new LabelControl(), SQLServerConnectionStringFactory.CreateForDataBase(session));

            SetLine(DBNull.Value, true);
            try
            {
                exporter.LoadBudget();
            }
            finally
            {
                SetLine(6, false);
            }

            Assert.Equal(new[] { "A", "C-03", "C-01", "B", "" }, exporter.GetBudgetLineRows().Select(line => line.PreComment));
        }

        private static void SetLine(object recurso, bool pieDePrecios)
        {
            using (var connection = SqlServerTests.Connect(ObraDemo.DataBaseName))
            {
                var update = new SqlCommand("UPDATE RenglonDePresupuesto SET RecursoConceptoId = @recurso, TipoDePieDePrecios = @pie WHERE ClaveDeRenglon = 'B-01'", connection);
                update.Parameters.AddWithValue("@recurso", recurso);
                update.Parameters.AddWithValue("@pie", pieDePrecios);
                update.ExecuteNonQuery();
            }
        }

        private static void SetLineDescription(string descripcion)
        {
            using (var connection = SqlServerTests.Connect(ObraDemo.DataBaseName))
            {
                var update = new SqlCommand("UPDATE RenglonDePresupuesto SET Descripcion = @descripcion WHERE ClaveDeRenglon = 'B-01'", connection);
                update.Parameters.AddWithValue("@descripcion", descripcion);
                update.ExecuteNonQuery();
            }
        }
    }
}
