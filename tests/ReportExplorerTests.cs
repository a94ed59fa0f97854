/*
 * Runs FileExplorerPresenter over temporary folders of .rm1x files, bound to a bare TreeList that
 * has only the presenter's three columns. The tests check the full paths the presenter gives its
 * nodes and that an expanded folder lists its report. They also check that copying then pasting a
 * read-only report leaves a writable copy named with " (2)". Two further tests load the shipped
 * Presupuesto.rm1x through ServicioReportesUsuarioModulo1: with no project window selected it
 * throws a fixed message, and with the sample project open its printed lines carry the group
 * headers and totals.
 */
using System;
using System.IO;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Windows.Application;
using Jalrerex.Container;
using Opus.Planet.AdministradorReportes.Services;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 043's report explorer over a folder of reports: the tree keeps each item's own path, so the
    /// folders it reads back exist on a file system that tells upper from lower case; a shipped budget
    /// report through the explorer's service over the sample project.
    /// </summary>
    public class ReportExplorerTests
    {
        [Fact]
        public void TheExplorerListsAFolderOfReportsAndReadsItsFoldersBackByTheirOwnPaths()
        {
            // The reports root sits one level under a GUID folder, so the cleanup can delete that
            // whole parent.
            string raiz = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Formatos y reportes");
            string carpeta = Path.Combine(raiz, "Mis Reportes");
            Directory.CreateDirectory(carpeta);
            File.WriteAllText(Path.Combine(raiz, "Presupuesto.rm1x"), "");
            File.WriteAllText(Path.Combine(carpeta, "Listado.rm1x"), "");
            try
            {
                // The explorer view's columns: name, full path and kind of item.
                var arbol = new TreeList();
                arbol.Columns.AddRange(new[] { FileExplorerPresenter.STRCOLNAME, FileExplorerPresenter.STRCOLFULLNAME, FileExplorerPresenter.STRCOLTYPE }
                    .Select(campo => new TreeListColumn { FieldName = campo }).ToArray());
                // The presenter fills the tree as it is built; the instance is not kept, and the
                // assertions read the tree's nodes only.
                new FileExplorerPresenter(raiz, ".rm1x", arbol);

                // Nodes[0] is the root node for raiz; its children are the root's report and its
                // subfolder.
                var hijos = arbol.Nodes[0].Nodes.Cast<TreeListNode>().ToList();
                var nodoCarpeta = hijos.Single(n => (TipoItem)n.GetValue(FileExplorerPresenter.STRCOLTYPE) == TipoItem.Carpeta);
                var nodoReporte = hijos.Single(n => (TipoItem)n.GetValue(FileExplorerPresenter.STRCOLTYPE) == TipoItem.Archivo);
                Assert.Equal("Presupuesto.rm1x", nodoReporte.GetDisplayText(FileExplorerPresenter.STRCOLNAME));
                Assert.Equal(Path.Combine(raiz, "Presupuesto.rm1x"), nodoReporte.GetDisplayText(FileExplorerPresenter.STRCOLFULLNAME));
                // The folder's full path must equal the path it was created with, upper and lower
                // case included.
                Assert.Equal(carpeta, nodoCarpeta.GetDisplayText(FileExplorerPresenter.STRCOLFULLNAME));

                nodoCarpeta.Expanded = true;
                // The subfolder's report is read once its node has been expanded.
                Assert.Equal(Path.Combine(carpeta, "Listado.rm1x"), nodoCarpeta.Nodes[0].GetDisplayText(FileExplorerPresenter.STRCOLFULLNAME));
            }
            finally
            {
                // Deleting the GUID parent also removes raiz and everything under it.
                Directory.Delete(Path.GetDirectoryName(raiz), true);
            }
        }

        /// <summary>
        /// "Copiar" on an installed (read-only) report and "Pegar" on its folder make a copy beside it, under a new
        /// name, that can be changed.
        /// </summary>
        [Fact]
        public void APastedCopyOfAnInstalledReportStandsBesideItUnderANewNameAndIsWritable()
        {
            string raiz = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.WriteAllText(Path.Combine(raiz, "Presupuesto.rm1x"), "");
            // The original is made read-only, as an installed report is, so the paste has to
            // produce a copy without that flag.
            new FileInfo(Path.Combine(raiz, "Presupuesto.rm1x")).IsReadOnly = true;
            try
            {
                var arbol = new TreeList();
                arbol.Columns.AddRange(new[] { FileExplorerPresenter.STRCOLNAME, FileExplorerPresenter.STRCOLFULLNAME, FileExplorerPresenter.STRCOLTYPE }
                    .Select(campo => new TreeListColumn { FieldName = campo }).ToArray());
                var explorador = new FileExplorerPresenter(raiz, ".rm1x", arbol);
                // The report node is selected for the copy, then the root folder's node is focused
                // so the paste lands in the same folder.
                arbol.Selection.Set(new[] { arbol.Nodes[0].Nodes[0] });
                Llama(explorador, "CopyToClipboard", false);
                arbol.FocusedNode = arbol.Nodes[0];
                Llama(explorador, "PasteFromClipboard");

                // The copy takes the original's name with " (2)" added; the check fails if it kept
                // the read-only flag.
                Assert.False(new FileInfo(Path.Combine(raiz, "Presupuesto (2).rm1x")).IsReadOnly);
            }
            finally
            {
                // The flag is cleared before the recursive delete, because Directory.Delete
                // refuses a read-only file.
                new FileInfo(Path.Combine(raiz, "Presupuesto.rm1x")).IsReadOnly = false;
                Directory.Delete(raiz, true);
            }
        }

        private static void Llama(FileExplorerPresenter explorador, string metodo, params object[] argumentos)
        {
            // Calls a non-public instance method by name. Any exception it raises comes back
            // wrapped in TargetInvocationException. A misspelled name gives a null method and so a
            // NullReferenceException.
            typeof(FileExplorerPresenter).GetMethod(metodo, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(explorador, argumentos);
        }

        [Fact]
        public void AShippedBudgetReportAskedForWithNoProjectWindowIsRefusedWithTheExplorersMessage()
        {
            // Clears the shared container before ApplicationModel is resolved; the next line
            // confirms that no project window is selected.
            IocContainer.Instance.SetContainer(null);
            Assert.Null(Program.Container.Resolve<ApplicationModel>().ProjectWindows.Selected);
            string presupuesto = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Formatos y reportes", "Presupuesto programable", "Presupuesto.rm1x");
            var servicio = new ServicioReportesUsuarioModulo1();

            // The design workbook is laid out on the printer's paper before the report asks for its project.
            var rechazo = Assert.Throws<NullReferenceException>(() => servicio.LoadReportToPrint(presupuesto, ReportTarget.Printer));

            // The refusal is recognised by its exact message, not only by its exception type.
            Assert.Equal("No se ha establecido la propiedad ProjectContext del reporte", rechazo.Message);
        }

        [Fact]
        public void TheShippedBudgetReportPrintsTheSampleProjectsGroupsAndTotal()
        {
            // With the sample project open in a window, the report has a project to read its rows
            // from.
            ObraDemo.OpenInWindow();
            string presupuesto = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Formatos y reportes", "Presupuesto programable", "Presupuesto.rm1x");

            var reporte = new ServicioReportesUsuarioModulo1().LoadReportToPrint(presupuesto, ReportTarget.Printer);
            reporte.CreateDocument();

            // Each grouping row heads its rows and totals them; the budget's total closes the report.
            var lineas = reporte.Pages.SelectMany(p => p.Lines).Select(l => l.Split('\t').Where(c => c.Length > 0).ToArray()).ToList();
            Assert.Contains(new[] { "A", "Cimentación" }, lineas);
            Assert.Contains(new[] { "Total", "Cimentación", "$17,710.00" }, lineas);
            Assert.Contains(new[] { "Total", "Albañilería", "$30,360.00" }, lineas);
            // The closing total is the sum of the two group totals: 17,710 + 30,360 = 48,070.
            Assert.Equal(new[] { "Total del presupuesto", "$48,070.00" }, lineas.Last());
        }
    }
}
