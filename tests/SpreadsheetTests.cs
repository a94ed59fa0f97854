using System;
using System.Data.SqlClient;
using Opus.Modulo1.DatabaseUpdate;
using SpreadsheetGear;
using Xunit;

namespace Tests
{
    // The update that writes the FSR formulas into a project's stored workbooks, run on the SQL
    // Server stand-in that .ci/build-and-test starts (SQLSERVER_SERVER, SQLSERVER_USER, SQLSERVER_PASSWORD).
    public class SpreadsheetTests
    {
        [Fact]
        public void Update3_0_0_33WritesTheFsrFormulasBesideTheTaggedCells()
        {
            var template = Factory.GetWorkbook();
            template.Worksheets[0].Name = "Interfaz";
            template.Worksheets.Add().Name = "Factor de prestaciones sociales";
            template.Worksheets.Add().Name = "Factor de Salario Real";
            // Cells are zero-based, so [3, 8] is I4 and [3, 9] is J4. Each tagged cell holds only
            // a comment until the update writes the formulas.
            template.Worksheets["Interfaz"].Cells[3, 8].AddComment("Opus.Out.manodeobra.CuotaPatronalIMSS.R|Vertical|99");
            template.Worksheets["Interfaz"].Cells[3, 9].AddComment("Opus.Out.manodeobra.fsr.R|Vertical|99");
            // The workbooks are stored as base64 text, which is why the columns are nvarchar.
            var document = Convert.ToBase64String(template.SaveToMemory(FileFormat.Excel8));

            SqlServerTests.CreateDatabase("Plantillas FSR");
            using (var connection = SqlServerTests.Connect("Plantillas FSR"))
            {
                new SqlCommand(@"CREATE TABLE [dbo].[DataBaseConfig] ([Version] nvarchar(50) NULL);
                    CREATE TABLE [dbo].[ProyectoPropuesta] ([DocFSROriginal] nvarchar(max) NULL, [DocFSR] nvarchar(max) NULL, [DocFSRIndirectos] nvarchar(max) NULL);
                    INSERT INTO DataBaseConfig VALUES (N'3.0.0.32')", connection).ExecuteNonQuery();
                // The same workbook goes into all three document columns, and only DocFSR is read
                // back.
                var insert = new SqlCommand("INSERT INTO ProyectoPropuesta VALUES (@documento, @documento, @documento)", connection);
                insert.Parameters.AddWithValue("@documento", document);
                insert.ExecuteNonQuery();

                var strategy = new Strategy_3_0_0_33();
                strategy.SetConnection(connection);
                strategy.Update("3.0.0.33");

                var stored = (string)new SqlCommand("SELECT DocFSR FROM ProyectoPropuesta", connection).ExecuteScalar();
                var sheet = Factory.GetWorkbookSet().Workbooks.OpenFromMemory(Convert.FromBase64String(stored)).Worksheets["Interfaz"];
                Assert.Equal("=IF(G4=\"\",\"\",'Factor de prestaciones sociales'!Q21)", sheet.Cells[3, 8].Formula);
                Assert.Equal("=IF(G5=\"\",\"\",'Factor de Salario Real'!H37)", sheet.Cells[4, 9].Formula);
                // The update records its own version once the documents are rewritten.
                Assert.Equal("3.0.0.33", new SqlCommand("SELECT Version FROM DataBaseConfig", connection).ExecuteScalar());
            }
        }
    }
}
