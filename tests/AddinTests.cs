using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalreRex.Commons.Services;
using JalreRex.Commons.Services.Reporting.Custom;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Opus.Control.AdministradorReportes.Reportes;
using Opus.Control.AdministradorReportes.Servicios;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Planet.AdministradorReportes.Services;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Tests
{
    /// <summary>
    /// "Diseñar" on a report and the report add-ins in the Excel stand-in: the add-in's task pane reads
    /// the designer's parameters from the common data folder and writes the report's markers into the
    /// workbook.
    /// </summary>
    public class AddinTests
    {
        /// <summary>
        /// CommonApplicationData is shared by the whole machine, so every test that writes this
        /// file deletes it again in its finally block.
        /// </summary>
        private static readonly string ParamsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Jalrerex", "2022", "ReportDesignerParams.xml");

        [Fact]
        public void DesigningABudgetReportListsItsFieldsInThePaneWhoseDoubleClickWritesTheMarkerIntoTheSavedWorkbook()
        {
            // A fresh GUID folder per run keeps runs apart, and it is deleted recursively at the
            // end.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string cfg = Path.Combine(folder, "Materiales.rm1x"), design = Path.Combine(folder, "Materiales.xlsx");
            var servicio = new ServicioReportesUsuarioModulo1();
            servicio.SaveConfigurationReport(cfg, servicio.CreateReportCfg(typeof(ReporteCatalogoRecursoMaterial).FullName), new ReportTelrovikBase());
            var book = new XSSFWorkbook();
            // A1 already holds a marker, so the test can check that the double click leaves other
            // cells as they were.
            book.CreateSheet().CreateRow(0).CreateCell(0).SetCellValue("{Detalle}");
            using (var file = File.Create(design))
                book.Write(file);
            // Created up front so the params file has a folder to go into.
            Directory.CreateDirectory(Path.GetDirectoryName(ParamsFile));
            // Registration outlives the test, so it is undone in the finally block.
            AddinReporteadorPresupuestos2022.AddinModule.AddinRegister(typeof(AddinReporteadorPresupuestos2022.AddinModule));
            try
            {
                // An empty list means "Diseñar" showed no message box.
                Assert.Empty(Mensajes(() => servicio.DesignReportExcel(cfg, null)));

                var excel = new Excel.Application();
                new AddinReporteadorPresupuestos2022.AddinModule().HostApplication = excel;
                Excel._Workbook workbook = excel.Workbooks.Open(design);
                var window = new Form();
                // Activating a window bound to the form's handle is what puts the pane inside the
                // form, where Controles finds its TreeView.
                Assert.Empty(Mensajes(() => new Excel.Window(workbook, window.Handle.ToInt32()).Activate()));
                TreeView herramientas = Controles(window).OfType<TreeView>().Single();
                // The indexes used below (0 bands, 1 fields, 2 parameters) rely on this order of
                // the root nodes.
                Assert.Equal(new[] { "Bandas", "Campos", "Parámetros" }, herramientas.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Contains("Detalle", herramientas.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Contains("Agrupar por", herramientas.Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Cells is 1-based, so this is C2; NPOI reads it back below as row 1, cell 2, both
                // 0-based.
                excel.ActiveCell = ((Excel.Worksheet)workbook.ActiveSheet).Cells[2, 3];
                TreeNode campo = herramientas.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "DatoAgrupacion");
                // OnNodeMouseDoubleClick is protected, so it is called through reflection to raise
                // the event a real double click would, with a click count of 2.
                typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(herramientas, new object[] { new TreeNodeMouseClickEventArgs(campo, MouseButtons.Left, 2, 0, 0) });
                // The marker only reaches the file on save, and NPOI reads the file.
                workbook.Save();

                // The bytes are read whole, so no handle on the file stays open when the folder is
                // deleted.
                var saved = WorkbookFactory.Create(new MemoryStream(File.ReadAllBytes(design))).GetSheetAt(0);
                Assert.Equal("[DatoAgrupacion]", saved.GetRow(1).GetCell(2).StringCellValue);
                Assert.Equal("{Detalle}", saved.GetRow(0).GetCell(0).StringCellValue);
            }
            finally
            {
                AddinReporteadorPresupuestos2022.AddinModule.AddinUnregister(typeof(AddinReporteadorPresupuestos2022.AddinModule));
                File.Delete(ParamsFile);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void APaneRefusesAMissingParamsFileWithItsMessageAndTakesEmptyCustomParamsAsNoProject()
        {
            // File.Delete throws when the folder is missing but does nothing when only the file is
            // missing, so the folder is made first.
            Directory.CreateDirectory(Path.GetDirectoryName(ParamsFile));
            File.Delete(ParamsFile);
            var presupuestos = new AddinReporteadorPresupuestos2022.ADXExcelReporterPane();
            // Exactly one message is shown, and it names the missing file's path.
            Assert.Contains(ParamsFile, Assert.Single(Mensajes(presupuestos.Show)));
            Assert.Empty(Controles(presupuestos).OfType<TreeView>().Single().Nodes);
            presupuestos.Close();

            // Module 2 saves its configurations as .rm2x, module 1 as .rm1x.
            string cfg = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rm2x");
            var servicio = new ServicioReportesUsuarioModulo2();
            servicio.SaveConfigurationReport(cfg, servicio.CreateReportCfg(typeof(ReportePagos).FullName), new ReportTelrovikBase());
            // A new ReportDesignerParams holds an empty CustomParams.
            XmlSerializationService.Serialize(ParamsFile, new ReportDesignerParams { FilePathReportCfg = cfg });
            try
            {
                var control = new AddinReporteadorControl2022.ADXExcelTaskPane1();
                // No message and a filled tree: empty CustomParams is taken as no project, not as
                // an error.
                Assert.Empty(Mensajes(control.Show));
                Assert.Contains("Detalle", Controles(control).OfType<TreeView>().Single().Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                control.Close();
            }
            finally
            {
                File.Delete(ParamsFile);
                File.Delete(cfg);
            }
        }

        /// <summary>
        /// 024's pane over a control report of the sample control project: it opens the project's database with the
        /// connection that "Diseñar" hands it (credentials encrypted), reads its user-defined fields and lists the report's fields.
        /// </summary>
        [Fact]
        public void TheControlPaneOpensTheSampleControlProjectOfTheParamsAndListsTheReportsFields()
        {
            // The sample project stays open only inside this block.
            using (ControlDemo.Open())
            {
                // Server and credentials come from the environment; user and password are
                // encrypted as "Diseñar" would hand them over.
                var conexion = new Dictionary<string, object>
                {
                    { "PROJECTID", "ProyectoAReportar" }, { "INTEGRATEDSECURITY", false }, { "PATH", Environment.GetEnvironmentVariable("SQLSERVER_SERVER") },
                    { "DATABASENAME", "ControlDemo" }, { "USERID", CatalogoGeneral.Utils.EncryptionService.Encrypt(Environment.GetEnvironmentVariable("SQLSERVER_USER")) },
                    { "PASSWORD", CatalogoGeneral.Utils.EncryptionService.Encrypt(Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD")) },
                };
                string cfg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Formatos y reportes", "Control de obra", "Listado de recursos.rm2x");
                Directory.CreateDirectory(Path.GetDirectoryName(ParamsFile));
                XmlSerializationService.Serialize(ParamsFile, new ReportDesignerParams { FilePathReportCfg = cfg, CustomParams = conexion });
                try
                {
                    var control = new AddinReporteadorControl2022.ADXExcelTaskPane1();
                    Assert.Empty(Mensajes(control.Show));
                    // Node 1 is "Campos", the report's fields.
                    Assert.Contains("Recurso", Controles(control).OfType<TreeView>().Single().Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    control.Close();
                }
                finally
                {
                    File.Delete(ParamsFile);
                }
            }
        }

        private static IEnumerable<Control> Controles(Control control)
        {
            // Depth first: each control comes before its descendants.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controles(c)));
        }

        /// <summary>Runs the action, closing each message box it shows (Mono's MessageBoxForm); returns their texts.</summary>
        private static List<string> Mensajes(Action action)
        {
            var mensajes = new List<string>();
            // A Windows Forms timer ticks only while messages are pumped; the modal loop of a
            // message box pumps them, so the tick runs while action is blocked on the box.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Copied to a list first, because closing a form changes
                    // Application.OpenForms.
                    foreach (Form caja in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // msgbox_text is a private field of Mono's MessageBoxForm, so this only
                        // works on Mono.
                        mensajes.Add((string)caja.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(caja));
                        caja.Close();
                    }
                };
                timer.Start();
                // The timer is disposed once action returns, so no tick runs after it.
                action();
            }
            return mensajes;
        }
    }
}
