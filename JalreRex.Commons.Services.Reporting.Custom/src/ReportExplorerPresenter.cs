/*
 * Drives a tree explorer of report files: it adds a report-type column to each file node and opens
 * the chosen reports for preview, print, parameter entry, design or batch export to Excel. It
 * builds on FileExplorerPresenter, and subclasses supply the reporting service, the design
 * parameters and how the root folder is saved. The service is created lazily on first use and then
 * reused. Preview and print first go through PideParametros and run only when it returns true.
 * Batch export gathers file nodes with ColectaReportesOperation and then hands their full names to
 * the service.
 */
using DevExpress.XtraReports.Parameters;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalreRex.Gui;
using DevExpress.XtraTreeList.Nodes;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Arbol de reportes
    /// </summary>
    public abstract class ReportExplorerPresenter : FileExplorerPresenter
    {
        #region Campos
        ReportExplorerView explorerControl;
        /// <summary>
        /// The same tree as explorerControl.tlExplorer, kept here for shorter access; both
        /// references are used below.
        /// </summary>
        DevExpress.XtraTreeList.TreeList tlExplorer;
        /// <summary>
        /// Holds the service once ReportingService has created it; do not read this field directly.
        /// </summary>
        private ServicioReportesUsuario reportingService;
        #endregion

        #region Constructores
        protected ReportExplorerPresenter(ReportExplorerView explorerForm, string pathExploracionInicial, string extReports)
            : base(pathExploracionInicial, extReports, explorerForm.tlExplorer)
        {
            explorerControl = explorerForm;
            tlExplorer = explorerForm.tlExplorer;
        }

        /// <summary>
        /// Sets the column key that OnBeforeCreateNode fills and GetReportTypeFromNode reads back.
        /// </summary>
        static ReportExplorerPresenter()
        {
            STRCOLREPORTTYPE = "ReportType";
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Public and writable, so changing it after nodes are built makes GetReportTypeFromNode
        /// read a different column.
        /// </summary>
        public static string STRCOLREPORTTYPE;
        #endregion

        #region Propiedades
        /// <summary>
        /// Creación perezosa de la propiedad Servicio reportes
        /// </summary>
        protected ServicioReportesUsuario ReportingService
        {
            // CreateReportingService is called on first access; if it returns null, it is called
            // again on the next access. Access is not synchronized.
            get
            {
                if (reportingService == null)
                {
                    reportingService = CreateReportingService();
                }
                return reportingService;
            }
        }
        #endregion

        #region Métodos abstractos
        /// <summary>
        /// Crear el Servicio reportes protegido
        /// </summary>
        /// <returns>El valor de retorno</returns>
        protected abstract ServicioReportesUsuario CreateReportingService();
        /// <summary>
        /// Obtener los parámetros personalizados para diseñar el reporte
        /// </summary>
        protected abstract Dictionary<string, object> GetCustomParamsToDesign();
        /// <summary>
        /// Salvar la carpeta raiz
        /// </summary>
        protected abstract void SalvaCarpetaRaiz();
        #endregion
        #region Métodos protegidos
        /// <summary>
        /// Se ejecuta antes de crear el nodo en el árbol
        /// </summary>
        /// <param name="colValues">Valores de las columnas</param>
        /// <param name="fullPathItem">Ruta con el resto del path</param>
        protected override void OnBeforeCreateNode(List<object> colValues, string fullPathItem)
        {
            // Base values go in first, so the value added below lands in the next column after
            // them.
            base.OnBeforeCreateNode(colValues, fullPathItem);
            var typeNode = GetTipoItem(fullPathItem);
            if (typeNode == TipoItem.Carpeta)
            {
                // Folders get an empty string, so every node carries a value for the report-type
                // column.
                colValues.Add("");
            }
            else if (typeNode == TipoItem.Archivo)
            {
                // If loading the configuration throws, the exception is swallowed and the name
                // stays empty, so the lookup below shows the fallback text unless a matching entry
                // exists.
                string strClassName = "";
                try
                {
                    strClassName = ReportingService.LoadConfigurationReport(fullPathItem).ClassName;
                }
                catch (Exception)
                {
                }
                // Shows the registered type's Value when the class name is a key in TiposReportes,
                // otherwise the Spanish text saying the type could not be identified.
                colValues.Add(ReportingService.TiposReportes.ContainsKey(strClassName) ? ReportingService.TiposReportes[strClassName].Value : "No se identificó el tipo de reporte");
            }
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Obtener el tipo de reporte del nodo en foco
        /// </summary>
        /// <returns>El valor de retorno</returns>
        public string GetReportTypeFromFocusedNode()
        {
            return GetReportTypeFromNode(explorerControl.tlExplorer.FocusedNode);
        }
        /// <summary>
        /// Obtener el tipo de reporte de un nodo
        /// </summary>
        /// <param name="treeListNode">Nodo</param>
        /// <returns>El valor de retorno</returns>
        public string GetReportTypeFromNode(TreeListNode treeListNode)
        {
            // Returns null for a missing node or a folder; for a file it returns what
            // OnBeforeCreateNode stored, which may be the fallback text.
            if ((treeListNode != null) && ((TipoItem)treeListNode.GetValue(STRCOLTYPE) == TipoItem.Archivo))
            {
                return (string)treeListNode.GetValue(STRCOLREPORTTYPE);
            }
            return null;
        }
        /// <summary>
        /// Previsualizar un reporte
        /// </summary>
        public void PreviewReport()
        {
            TreeListNode treeListNode = tlExplorer.FocusedNode;
            // Only a focused file node proceeds; folders and an empty focus return silently.
            if ((treeListNode == null) || ((TipoItem)treeListNode.GetValue(STRCOLTYPE) != TipoItem.Archivo))
                return;
            string fullNameReport = treeListNode.GetDisplayText(STRCOLFULLNAME);
            // False means the model failed to load or the user cancelled the parameter form, so
            // nothing is previewed.
            if (PideParametros(fullNameReport))
            {
                // The wait cursor stays until the preview call returns, since disposing the
                // WaitCursor ends it.
                using (new WaitCursor())
                {
                    ReportingService.PreviewReport(fullNameReport);
                }
            }
        }

        /// <summary>
        /// Imprimir un reporte
        /// </summary>
        public void PrintReport()
        {
            TreeListNode treeListNode = tlExplorer.FocusedNode;
            if ((treeListNode == null) || ((TipoItem)treeListNode.GetValue(STRCOLTYPE) != TipoItem.Archivo))
                return;
            string fullNameReport = treeListNode.GetDisplayText(STRCOLFULLNAME);
            // Same gate as PreviewReport: printing happens only after parameters are confirmed or
            // none are visible.
            if (PideParametros(fullNameReport))
            {
                using (new WaitCursor())
                {
                    ReportingService.PrintReport(fullNameReport);
                }
            }
        }
        /// <summary>
        /// Exportar múltiples reportes a Excel
        /// </summary>
        public void ExportToExcelReport()
        {
            ColectaReportesOperation collectorReportsOperation = new ColectaReportesOperation(this);
            bool OrigAutoFocusNewNodeVal = explorerControl.tlExplorer.OptionsNavigation.AutoFocusNewNode;
            // Loading folder children adds nodes during collection; with auto-focus off, those new
            // nodes do not take the focus.
            explorerControl.tlExplorer.OptionsNavigation.AutoFocusNewNode = false;
            try
            {
                foreach (TreeListNode treeListNode in explorerControl.tlExplorer.Selection)
                {
                    // The selected node is handled first, so an unloaded folder gets its children
                    // before its Nodes collection is iterated on the next line.
                    collectorReportsOperation.Execute(treeListNode);
                    explorerControl.tlExplorer.NodesIterator.DoLocalOperation(collectorReportsOperation, treeListNode.Nodes);
                }
            }
            finally
            {
                // Restored in finally, so the option returns to its prior value even if collection
                // throws.
                explorerControl.tlExplorer.OptionsNavigation.AutoFocusNewNode = OrigAutoFocusNewNodeVal;
            }
            using (FrmMultipleExport exportForm = new FrmMultipleExport())
            {
                // The form is shown the number of collected nodes, repeats included.
                exportForm.NoReportesAExportar = collectorReportsOperation.ReportNodes.Count;
                if (exportForm.ShowDialog() == DialogResult.OK)
                {
                    // Full names are taken in collection order and passed to whichever export mode
                    // the user chose.
                    var fileNames = collectorReportsOperation.ReportNodes.Select(n => n.GetDisplayText(STRCOLFULLNAME)).ToList();
                    if (exportForm.TipoSalidaExportacion == FrmMultipleExport.TipoSalidaEnum.WorkBook)
                    {
                        ReportingService.ExportToXlsInWorkBook(fileNames, exportForm.ArchivoSalida);
                        // Opens the produced workbook with whatever application the shell
                        // associates with it.
                        Process.Start(exportForm.ArchivoSalida);
                    }
                    else
                    {
                        ReportingService.ExportToXlsInFolder(fileNames, exportForm.RutaSalida);
                        // Folder export only reports completion, with the output path in the
                        // message.
                        MessageBox.Show(string.Format("Se ha finalizado la exportación. Los reportes se generaron a {0}.", exportForm.RutaSalida), Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
        /// <summary>
        /// Mostrar pantallas de parametros
        /// </summary>
        public void ShowParameters()
        {
            TreeListNode treeListNode = tlExplorer.FocusedNode;
            if ((treeListNode == null) || ((TipoItem)treeListNode.GetValue(STRCOLTYPE) != TipoItem.Archivo))
                return;
            PideParametros(treeListNode.GetDisplayText(STRCOLFULLNAME));
        }
        /// <summary>
        /// Pide los parametros del reporte
        /// </summary>
        /// <param name="fullNameReport">Name of the full report</param>
        /// <returns></returns>
        private bool PideParametros(string fullNameReport)
        {
            // The configuration is loaded here without the try/catch used in OnBeforeCreateNode,
            // so a load failure propagates to the caller.
            var reportCfg = ReportingService.LoadConfigurationReport(fullNameReport);
            var reportModel = ReportingService.LoadReportModel(reportCfg, false);
            if (reportModel != null)
            {
                // Sin parámetros
                if (!((System.Collections.IEnumerable)reportModel.Parameters).Cast<Parameter>().Any(p => p.Visible)) return true;
                // Mirar si se requiere la pantalla de parametros
                reportModel.RequestParameters = true;
                // Lamar al formulario de parámetros
                using (FrmParameters fParameters = new FrmParameters(reportModel))
                    if (fParameters.ShowDialog(explorerControl) == DialogResult.OK)
                    {
                        // The entered parameter values are saved with the configuration before
                        // success is returned; a cancelled form falls through to return false.
                        ReportingService.SaveConfigurationReport(fullNameReport, reportCfg, reportModel);
                        return true;
                    }
            }
            else
            {
                // The model could not be loaded: the class name is shown and false is returned, so
                // callers do nothing further.
                MessageBox.Show($"No se pudo cargar el modelo del reporte {reportCfg.ClassName}, ", "Explorador de reportes");
            }
            return false;
        }
        /// <summary>
        /// Diseña un reporte
        /// </summary>
        /// <param name="node">Nodo que tiene el reporte a diseñar</param>
        public void DesignReport(TreeListNode node)
        {
            if ((node == null) || ((TipoItem)node.GetValue(STRCOLTYPE) != TipoItem.Archivo))
                return;
            string filename;
            // The check uses the .xlsx path built from the node's full name, e.g.
            // C:\Reportes\ventas.rep becomes C:\Reportes\ventas.xlsx.
            if (EsDeSistema(Path.ChangeExtension(node.GetDisplayText(STRCOLFULLNAME), "xlsx"), out filename))
            {
                // The warning offers only OK; design continues after it unless the dialog returns
                // something other than OK.
                if (MessageBox.Show(
                    tlExplorer,
                    "Este reporte es parte de la instalación de OPUS, por lo tanto no podrá guardarlo si realiza cambios a su diseño. " +
                    "Es necesario hacer las modificaciones sobre una copia.",
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning) != DialogResult.OK)
                    return;
            }
            // The subclass supplies the extra parameters for the designer on each call.
            ReportingService.DesignReportExcel(node.GetDisplayText(STRCOLFULLNAME), GetCustomParamsToDesign());
        }

        /// <summary>
        /// Cambiar la carpeta del explorador de reportes
        /// </summary>
        internal void SeleccionarCarpeta()
        {
            if (UtilsReporting.AskPath("Seleccione la carpeta raiz de exploración de reportes", out string folderSelected) == DialogResult.OK)
            {
                // The base search path is changed first, so SalvaCarpetaRaiz runs after the
                // explorer already points at the new folder.
                SetSearchPath(folderSelected);
                SalvaCarpetaRaiz();
            }
        }

        /// <summary>
        /// Agregar un nuevo reporte
        /// </summary>
        public void AddNewReport()
        {
            var selectedNode = tlExplorer.FocusedNode;
            if (selectedNode == null)
                return;
            // NodeIsFile comes from the base class; a focused folder returns without doing
            // anything.
            if (!NodeIsFile(selectedNode))       // No está sobre un archivo
                return;
            string fullNameReport = selectedNode.GetDisplayText(STRCOLFULLNAME);
            // The focused file's full name is handed to DiseniaXtraReport.
            ReportingService.DiseniaXtraReport(fullNameReport);
        }

        /// <summary>
        /// Adicionar el archivo a la lista de archivos a procesar
        /// </summary>
        /// <param name="filesToProcess">Lista de archivos a procesar</param>
        /// <param name="fileToProcess">Archivo a añadir</param>
        internal override void OnAddFileToProcessList(IList<string> filesToProcess, string fileToProcess)
        {
            // Base
            base.OnAddFileToProcessList(filesToProcess, fileToProcess);
            // Añadir también el archivo xlsx?
            if (!filesToProcess.Any(s => s.Equals(Path.ChangeExtension(fileToProcess, "xlsx"), StringComparison.OrdinalIgnoreCase)))
            {
                // After the base handling, the .xlsx path with the same name is added unless the
                // list already holds it, compared ignoring case; for example, adding ventas.rep
                // also queues ventas.xlsx.
                filesToProcess.Add(Path.ChangeExtension(fileToProcess, "xlsx"));
            }
        }
        #endregion
    }
}
