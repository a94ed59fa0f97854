// DevExpress para imprimir reportes

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using System.ComponentModel;

using SpreadsheetGear;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using DevExpress.XtraEditors;

using JalreRex.Commons;

using DevExpress.Spreadsheet;
using DevExpress.Data;
using DevExpress.XtraReports.Parameters;
using System.Drawing;
using System.Drawing.Imaging;
using JalreRex.Gui;
using PageBreak = SpreadsheetGear.PageBreak;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Servicios que son especificos de cada proyecto, pero que puden ser compartidas entre presentacioness web y escritorio.
    /// No puede suponer el uso de un ServicioAplicacion ni de una forma de comunicacion especial.
    /// </summary>
    public abstract class ServicioReportesUsuario
    {
        List<Type> knownTypes = new List<Type>();
        List<string> knownExtensions = new List<string>();

        string addinProgId;
        string relativeParamsPath;

        /// <summary>
        /// Servicio de reportes customizados
        /// </summary>
        /// <param name="addinProgId">ID que se usara para acceder al AddIn de Excel, cuando se requiera el diseño de reportes.</param>
        /// <param name="relativeParamsPath">Ruta relativa del AddIn de Excel, necesario cuando se hagan modificaciones al diseño del reporte. Debe existir</param>
        /// <param name="assemblyReports">Ensamblado que tengo las clases de los reportes</param>
        public ServicioReportesUsuario(string addinProgId, string relativeParamsPath, Assembly assemblyReportTypes)
        {
            if (string.IsNullOrEmpty(addinProgId))
                throw new ArgumentNullException("addinProgId");
            if (assemblyReportTypes == null)
                throw new ArgumentNullException("assemblyReportTypes");

            this.addinProgId = addinProgId;
            this.relativeParamsPath = relativeParamsPath;

            CargaInfoReportes(assemblyReportTypes);
        }
  
        private Dictionary<string, KeyValuePair<Type, string>> tiposReportes;
        public Dictionary<string, KeyValuePair<Type, string>> TiposReportes
        {
            get { return tiposReportes; }
            private set { tiposReportes = value; }
        }

        /// <summary>
        /// Previsualiza el reporte, a partir de su confg y clase
        /// </summary>
        /// <param name="fullNameReport"></param>
        public void PreviewReport(string fullNameReport)
        {
            OnBeforePrintReports();
            try
            {
                //Crea instancia del reporte (asume que la clase del reporte es del mismo nombre que el manejador)
                ReportTelrovikBase reportModel = LoadReportToPrint(fullNameReport, ReportTarget.Printer);
                // With a successful preview, OnAfterPrintReports is called only through the
                // report's AfterPrint event. Every failure path calls it directly, so each
                // OnBeforePrintReports is matched by one after-call.
                if (reportModel != null)
                {
                    //Asocia un evento al termino de generacion del reporte
                    reportModel.AfterPrint += new EventHandler(reporte_AfterPrint);

                    //Manda imprimirlo
                    ReportPrintTool printTool = new ReportPrintTool(reportModel);
                    printTool.AutoShowParametersPanel = false;

                    //Quita todos los botones no necesarios
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.ExportXls, DevExpress.XtraPrinting.CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.ExportTxt, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.ExportCsv, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.ExportHtm, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.SendPdf, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.ExportXlsx, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.ExportRtf, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.SendMht, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.SendCsv, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.SendXps, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.SendGraphic, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.SendRtf, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.SendTxt, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.SendXlsx, CommandVisibility.None);
                    printTool.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.ExportDocx, CommandVisibility.None);

                    printTool.ShowPreview();
                }
                else
                {
                    MessageBox.Show(String.Format("No se pudo cargar el archivo de diseño asociado a {0}", fullNameReport), "Explorador de reportes");
                    OnAfterPrintReports();
                }
            }
            catch (Exception ex)
            {
                OnAfterPrintReports();
                XtraMessageBox.Show(ex.Message, "OPUS", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void reporte_AfterPrint(object sender, EventArgs e)
        {
            OnAfterPrintReports();
        }

        /// <summary>
        /// Imprime el reporte, a partir de su confg y clase
        /// </summary>
        /// <param name="fullNameReport"></param>
        public void PrintReport(string fullNameReport)
        {
            OnBeforePrintReports();
            try
            {
                //Crea instancia del reporte (asume que la clase del reporte es del mismo nombre que el manejador)
                ReportTelrovikBase reportModel = LoadReportToPrint(fullNameReport, ReportTarget.Printer);
                if (reportModel != null)
                {
                    // Parameters are not asked for when printing. The values come from the saved
                    // configuration, which LoadReportModel assigns.
                    reportModel.RequestParameters = false;

                    //Manda imprimirlo
                    ReportPrintTool printTool = new ReportPrintTool(reportModel);
                    printTool.PrintDialog();
                }
                else
                    MessageBox.Show(String.Format("No se pudo cargar el reporte {0}", fullNameReport), "Explorador de reportes");
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "OPUS", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                // Unlike the preview, printing always runs the after-hook here, whether it
                // succeeded or failed.
                OnAfterPrintReports();
            }
        }

        /// <summary>
        /// Exporta a un libro de Excel los reportes dados
        /// </summary>
        /// <param name="nameReports">Lista de KeyValuePair que contine el nombre del reporte y el archivo de configuracion</param>
        public void ExportToXlsInWorkBook(List<string> nameReports, string filePathWorkbook)
        {
            using (new WaitCursor())
            {
                OnBeforePrintReports();
                try
                {
                    //Creala hoja de Excel
                    IWorkbook workbook = Factory.GetWorkbook();

                    //Remueve todas las hojas menos 1 a partir del cual va a agregar los reportes
                    while (workbook.Sheets.Count > 1)
                        workbook.Worksheets[1].Delete();

                    // Reports are added in list order. Each report gets its name from its file
                    // name, with a "-n" suffix if that name is already taken.
                    foreach (string nameReport in nameReports)
                        AddReportToWorkBook(workbook, nameReport);

                    //Remueve la primera hoja, ya que no se agrego ningun reporte, lo que es valioso
                    if (workbook.Worksheets.Count > 1)
                        workbook.Worksheets[0].Delete();

                    //Debe ser XSLX
                    workbook.SaveAs(filePathWorkbook, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                }
                finally
                {
                    OnAfterPrintReports();
                }
            }
        }


        /// <summary>
        /// Exports one report through a temporary xlsx file, which
        /// ConsolidaSheetsForReporteInAnotherWorkbook then merges into wb. Errors are shown in a
        /// message and not rethrown, so the caller's loop goes on with the next report.
        /// </summary>
        private void AddReportToWorkBook(IWorkbook wb, string nameReport)
        {
            string tmpfile = Path.GetFullPath(Path.GetTempFileName());

            //Carga el archivo de configuracion, y alli realiza la exportacion a Excel
            ReportTelrovikBase report = LoadReportToPrint(nameReport, ReportTarget.Excel);
            if (report != null)
            {
                //Exporta directamente a Excel
                try
                {
                    report.ExportToXlsx(tmpfile, new DevExpress.XtraPrinting.XlsxExportOptions()
                    {
                        ExportMode = DevExpress.XtraPrinting.XlsxExportMode.SingleFilePageByPage,
                        TextExportMode = TextExportMode.Value
                    });
                    // Clears the printed pages from the report once they are written to the
                    // temporary file.
                    report.PrintingSystem.ClearContent();

                    using (DevExpress.Spreadsheet.Workbook wbSource = new DevExpress.Spreadsheet.Workbook())
                    {
                        // The exported file is loaded and saved again in place by DevExpress
                        // Spreadsheet before SpreadsheetGear opens it.
                        wbSource.LoadDocument(tmpfile, DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                        wbSource.SaveDocument(tmpfile, DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                    }

                    ConsolidaSheetsForReporteInAnotherWorkbook(wb, tmpfile, Path.GetFileNameWithoutExtension(nameReport), report);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(String.Format("Ocurrio un error al exportar el reporte {0}. ", nameReport) + ex.Message, "OPUS", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            else
                MessageBox.Show(String.Format("No se pudo cargar el reporte {0}", nameReport), "Explorador de reportes");
        }

        /// <summary>
        /// Merges one exported report file into a sheet of another workbook. Each source sheet is
        /// one exported page. Every 1000 pages go onto a new target sheet, so 2500 pages give three
        /// target sheets. Names of the sheets created are passed to FinalizaWorkSheets and then to
        /// the report's OnAfterExportToXlsx, in that order.
        /// </summary>
        private void ConsolidaSheetsForReporteInAnotherWorkbook(IWorkbook targetWb, string fileXls, string nameReport, ReportTelrovikBase report)
        {
            IWorkbook wb = Factory.GetWorkbook(fileXls);

            //Si no hay hojas, sale
            if (wb.Sheets.Count == 0) return;

            //Correccion de un bug muy raro, insertando una hoja al principio
            //carga en las hojas celdas extrañas...
            wb.Worksheets.AddBefore(wb.Worksheets[0]);
            // From here on, index 0 is the blank sheet inserted above, so real pages always start
            // at index 1. That is why the loop below runs while more than one sheet remains and
            // always reads and deletes Worksheets[1].
            wb.Worksheets[0].Select();

            int cnt = 0;
            bool firstPage = true;
            IWorksheet wsDestino = null;
            List<string> namesSheets = new List<string>();

            //Inicializa el contador de renglones, necesario para poner los graficos
            int rowCount = 0;

            //Merge hojas
            while (wb.Sheets.Count > 1)
            {
                cnt++;
                // True for pages 1, 1001, 2001 and so on. Each new target sheet resets firstPage
                // so MergeSheet copies column widths again and restarts its row counter at 0.
                if ((cnt - 1) % 1000 == 0)
                {
                    string nameSheet = GetNameForSheet(targetWb, nameReport);
                    namesSheets.Add(nameSheet);

                    wsDestino = CreateWorksheetForReporte(targetWb, nameSheet, report);
                    firstPage = true;
                }

                // Must run before the delete on the next line, because deleting shifts the
                // following page into index 1.
                MergeSheet(wsDestino, wb.Worksheets[1], firstPage, ref rowCount);
                firstPage = false;
                wb.Worksheets[1].Delete();
            }

            wb.Close();
            wb = null;

            // Runs after all pages are merged so it touches every copied cell. The report hook is
            // called afterwards and sees the adjusted sheets.
            FinalizaWorkSheets(targetWb, namesSheets.ToArray());

            //Llama al evento AfterExportToXlsx
            report.OnAfterExportToXlsx(targetWb, namesSheets.ToArray());

            //Quita el archivo temporal de Excel
            File.Delete(fileXls);
        }

        /// <summary>
        /// Exporta a Excel el reporte de manera individual, por reporte.
        /// </summary>
        /// <param name="rutaWorkBooks"></param>
        public void ExportToXlsInFolder(List<string> nameReports, string rutaWorkBooks)
        {
            using (new WaitCursor())
            {
                OnBeforePrintReports();
                try
                {
                    foreach (string nameReport in nameReports)
                        ExportReportToWorkbook(rutaWorkBooks, nameReport);
                }
                finally
                {
                    OnAfterPrintReports();
                }
            }
        }

        /// <summary>
        /// Writes the report to a file named after the report's file name with an xlsx extension in
        /// rutaWorkbook, overwriting any file with that name. Unlike the workbook export,
        /// exceptions here are not caught, so they stop the loop in ExportToXlsInFolder, although
        /// the finally block there still runs.
        /// </summary>
        private void ExportReportToWorkbook(string rutaWorkbook, string fileNameReport)
        {
            //Obtiene el nombre del archivo de salida
            string fileXLS = Path.ChangeExtension(Path.Combine(rutaWorkbook, Path.GetFileNameWithoutExtension(fileNameReport)), "xlsx");

            //Carga el archivo de configuracion, y alli realiza la exportacion a Excel
            ReportTelrovikBase report = LoadReportToPrint(fileNameReport, ReportTarget.Excel);
            if (report != null)
            {
                //Exporta directamente a Excel
                report.ExportToXlsx(fileXLS, new DevExpress.XtraPrinting.XlsxExportOptions()
                {
                    ExportMode = DevExpress.XtraPrinting.XlsxExportMode.SingleFilePageByPage,
                    TextExportMode = TextExportMode.Value
               });
                report.PrintingSystem.ClearContent();

                using (DevExpress.Spreadsheet.Workbook wbSource = new DevExpress.Spreadsheet.Workbook())
                {
                    wbSource.LoadDocument(fileXLS, DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                    wbSource.SaveDocument(fileXLS, DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                }

                ConsolidaSheetsForReporteInSameWorkbook(fileXLS, Path.GetFileNameWithoutExtension(fileNameReport), report);
            }
            else
                MessageBox.Show(String.Format("No se pudo cargar el reporte {0}", fileNameReport), "Explorador de reportes");

        }

        /// <summary>
        /// Same merge as ConsolidaSheetsForReporteInAnotherWorkbook, but the target sheets are
        /// added to the exported file itself. The page sheets are deleted from it, and the file is
        /// saved over itself.
        /// </summary>
        private void ConsolidaSheetsForReporteInSameWorkbook(string fileWorkbook, string nameReport, ReportTelrovikBase report)
        {
            IWorkbook wb = Factory.GetWorkbook(fileWorkbook);

            //Si no hay hojas, sale
            if (wb.Sheets.Count == 0) return;

            int cnt = 0;
            bool firstPage = true;
            IWorksheet wsDestino = null;
            List<string> namesSheets = new List<string>();

            //Inicializa el contador de renglones, necesario para poner los graficos
            int rowCount = 0;

            //Merge hojas
            foreach (string nameSheet in wb.Sheets.Cast<IWorksheet>().Select(w => w.Name).ToList())
            {
                cnt++;
                if ((cnt - 1) % 1000 == 0)
                {
                    string nameSheetNew = GetNameForSheet(wb, nameReport);
                    namesSheets.Add(nameSheetNew);

                    wsDestino = CreateWorksheetForReporte(wb, nameSheetNew, report);
                    firstPage = true;
                }

                MergeSheet(wsDestino, wb.Worksheets[nameSheet], firstPage, ref rowCount);
                firstPage = false;
                wb.Worksheets[nameSheet].Delete();
            }

            FinalizaWorkSheets(wb, namesSheets.ToArray());

            //Llama al evento AfterExportToXlsx
            report.OnAfterExportToXlsx(wb, namesSheets.ToArray());

            wb.Save();
        }

        /// <summary>
        /// Appends the used rows of one page below the rows already in the destination. currentRow
        /// carries the next free row between calls for the same destination.
        /// </summary>
        private void MergeSheet(IWorksheet dstWorksheet, IWorksheet srcWorksheet, bool isfirstRange, ref int currentRow)
        {
            // Column widths are copied only once per destination sheet, taken from its first page.
            // Row counting also restarts there.
            if (isfirstRange)
            {
                IRange srcRangex = srcWorksheet.UsedRange.EntireColumn;
                IRange dstRangex = dstWorksheet.Range.Columns[0, 0].EntireColumn;
                srcRangex.Copy(dstRangex, PasteType.ColumnWidths, PasteOperation.None, true, false);
                currentRow = 0;
            }

            IRange srcRange = srcWorksheet.UsedRange.Rows.EntireRow;
            IRange dstRange = dstWorksheet.Range.Rows[currentRow, 0].EntireRow;
            srcRange.Copy(dstRange, PasteType.All, PasteOperation.None, false, false);

            //Agrega imagenes al worksheet
            foreach (SpreadsheetGear.Shapes.IShape shape in srcWorksheet.Shapes)
            {
                if (shape.Type == SpreadsheetGear.Shapes.ShapeType.Picture)
                {
                    //Obtiene el bitmap y genera un byte[] que debe convertirse en Stream para 
                    //poder ser agregado a Worksheet
                    Image bitmap = SpreadsheetGear.Drawing.Image.GetImage(shape.PictureFormat);
                    MemoryStream ms = new MemoryStream();
                    bitmap.Save(ms, ImageFormat.Png);
                    byte[] imageData = ms.ToArray();

                    //calcula la posicion de la grafica
                    double posLeft = dstWorksheet.WindowInfo.ColumnToPoints(shape.TopLeftCell.Column);
                    // Pictures are placed by the page's row offset plus their own row in the page.
                    // This must happen before currentRow is advanced below.
                    double posTop = dstWorksheet.WindowInfo.RowToPoints(currentRow + shape.TopLeftCell.Row);

                    //Agrea el shape
                    dstWorksheet.Shapes.AddPicture(imageData, posLeft, posTop, shape.Width, shape.Height);
                }
            }

            // Example: a page with 40 used rows pasted at row 80 moves currentRow to 120. A manual
            // page break is set at that row, so each exported page still prints as its own page.
            currentRow = currentRow + srcRange.RowCount;
            dstRange = dstWorksheet.Range.Rows[currentRow, 0];
            dstRange.PageBreak = PageBreak.Manual;
        }

        /// <summary>
        /// Genera un nombre de hoja valido. No los considera unico, por lo que el caller puede generar nombres no permitidos. a menos que tenga un numero concencutivo
        /// y sean menos de 10 nombres. El limite lo da el tama;o del nombre de la hoja, de 30 caracteres.
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="nameSheet"></param>
        /// <returns></returns>
        private string GetNameForSheet(SpreadsheetGear.IWorkbook wb, string nameSheet)
        {
            // Sheet names are kept to at most 30 characters. The comparison is case-insensitive,
            // so "Ventas" clashes with "VENTAS".
            string nameSheet1 = nameSheet.Substring(0, Math.Min(30, nameSheet.Length));
            int cntSheet = 1;
            while (wb.Sheets.Cast<IWorksheet>().Any(ws => ws.Name.ToUpper() == nameSheet1.ToUpper()))
            {
                // The base name is cut short to leave room for "-" and the counter. Example: with
                // a 30-character name and cntSheet 1, the name is cut to 28 characters, and adding
                // "-1" gives 30.
                int stringLength = Math.Min(30, nameSheet.Length);
                if (stringLength + cntSheet / 10 + 2 > 30)
                    stringLength = 30 - (cntSheet / 10 + 2);

                nameSheet1 = nameSheet.Substring(0, stringLength) + "-" + cntSheet.ToString();
                cntSheet++;
            }

            return nameSheet1;
        }

        /// <summary>
        /// Crea la hoja para el reporte y le coloca el nombre adecuado
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="nameSheet"></param>
        /// <returns></returns>
        private IWorksheet CreateWorksheetForReporte(SpreadsheetGear.IWorkbook workbook, string nameSheet, ReportTelrovikBase report)
        {
            IWorksheet worksheet = workbook.Worksheets.Add();
            worksheet.Name = nameSheet.Substring(0, Math.Min(30, nameSheet.Length));
            worksheet.Select();

            //Asigna los tamaños de hoja, considerando que est en pulgadas
            worksheet.PageSetup.LeftMargin = report.Margins.Left * (report.ReportUnit == DevExpress.XtraReports.UI.ReportUnit.HundredthsOfAnInch ? 0.72 : 0.28346456692913385);
            worksheet.PageSetup.TopMargin = report.Margins.Top * (report.ReportUnit == DevExpress.XtraReports.UI.ReportUnit.HundredthsOfAnInch ? 0.72 : 0.28346456692913385);
            worksheet.PageSetup.RightMargin = report.Margins.Right * (report.ReportUnit == DevExpress.XtraReports.UI.ReportUnit.HundredthsOfAnInch ? 0.72 : 0.28346456692913385);
            worksheet.PageSetup.BottomMargin = report.Margins.Bottom * (report.ReportUnit == DevExpress.XtraReports.UI.ReportUnit.HundredthsOfAnInch ? 0.72 : 0.28346456692913385);
            if (report.Landscape)
                worksheet.PageSetup.Orientation = PageOrientation.Landscape;
            else
                worksheet.PageSetup.Orientation = PageOrientation.Portrait;
            worksheet.PageSetup.PaperSize = report.OriginalPaperSize;

            return worksheet;
        }

        /// <summary>
        /// Ajusta las hojas a nivel de rango
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="namesSheets"></param>
        private void FinalizaWorkSheets(SpreadsheetGear.IWorkbook workbook, string[] namesSheets)
        {
            foreach (string nameSheet in namesSheets)
            {
                IWorksheet ws = workbook.Worksheets[nameSheet];

                //Ajusta rangos
                foreach (IRange rng in ws.UsedRange.Cells)
                    rng.ShrinkToFit = false;
            }
        }

        /// <summary>
        /// Invoca el programa de edicion de reportes, pero basado en los archivos Excel
        /// </summary>
        public void DesignReportExcel(string fullNameReportCfg, Dictionary<string, object> customParamsToDesign)
        {
            if (string.IsNullOrEmpty(fullNameReportCfg))
                throw new ArgumentNullException("fullNameReportCfg");

            using (new WaitCursor())
            {
                //Primero obtiene el nombre del archivo del archivo de config
                string fullPathTemplate = GetDesignFileNameFromConfig(fullNameReportCfg);
                if (fullPathTemplate == null)
                {
                    MessageBox.Show(String.Format("No existe el archivo de diseño asociado al reporte {0}.", fullNameReportCfg));
                    return;
                }

                //Formatos personalizados
                string customFormats;
                // Subclasses may return a list of number formats separated by ';'. The base class
                // returns null.
                CollectCustomNumberFormats(out customFormats);

                //Llama al editor
                ReportDesignerExcel reportDesigner = new ReportDesignerExcel(this.addinProgId, this.relativeParamsPath, fullPathTemplate, fullNameReportCfg, customFormats, customParamsToDesign);
                reportDesigner.Show();
            }
        }

        /// <summary>
        /// Obtiene la definicion de formatos que se usara en el control de diseño, recibiendo una lista
        /// de cadenas separadas por ;, cada cadena es un formato de celda, existentes en los reportes
        /// de la clase caller.
        /// </summary>
        /// <param name="customFormats"></param>
        protected virtual void CollectCustomNumberFormats(out string customFormats)
        {
            customFormats = null;
        }

        /// <summary>
        /// Invoca el programa de edicion de reportes, pero basado en XtraReports
        /// No considera el apoyo del AddIn de Excel. No se usa si se implenta el de Excel.
        /// </summary>
        public void DiseniaXtraReport(string fullNameReport)
        {
            OnBeforePrintReports();
            try
            {
                // The report is loaded for the Excel target here, not the printer, before it is
                // opened in the designer.
                ReportTelrovikBase reportModel = LoadReportToPrint(fullNameReport, ReportTarget.Excel);
                if (reportModel != null)
                {
                    ReportDesignTool reportDesign = new ReportDesignTool(reportModel);
                    reportDesign.ShowDesignerDialog();
                }
                else
                    MessageBox.Show(String.Format("No se pudo cargar el reporte {0}", fullNameReport), "Explorador de reportes");
            }
            finally
            {
                OnAfterPrintReports();
            }
        }

        /// <summary>
        /// Se ejecuta antes de imprimir los reportes. Las clases que deriven pueden implantar su propia logica
        /// </summary>
        protected virtual void OnBeforePrintReports()
        {
        }

        /// <summary>
        /// Se ejecuta al termino de imprimir los reportes. Las clases que deriven pueden implantar su propia logica
        /// </summary>
        protected virtual void OnAfterPrintReports()
        {
        }

        /// <summary>
        /// Carga el reporte, usando un archivo de config
        /// </summary>
        /// <param name="report"></param>
        public ReportTelrovikBase LoadReportToPrint(string fullPathCfg, ReportTarget reportTarget)
        {
            //Crea instancia del reporte
            ReportTelrovikBase report = LoadReportModel(fullPathCfg, false);
            if (report != null)
            {
                report.ReportTarget = reportTarget;

                //Define el archivo de diseño del reporte
                IWorkbook workbook = null;
                string xlsFileName = GetDesignFileNameFromConfig(fullPathCfg);
                if (xlsFileName == null)
                {
                    MessageBox.Show(String.Format("No se encuentra el archivo de diseño asociado al reporte {0}.", fullPathCfg), Application.ProductName);
                    return null;
                }
                workbook = Factory.GetWorkbook(xlsFileName);

                ServicioTraduccionExcelAReporte helperExcelToReport = new ServicioTraduccionExcelAReporte(report, workbook, reportTarget);

                //Prepara algunas propieades del reporte
                OnLoadReportToPrint(report, helperExcelToReport);

                //Invoca al servicio de traduccion de Excel 
                helperExcelToReport.ConvierteDisenioAReporte();

                //Carga datos y parametros
                if (report.PreparaReporte())
                    return report;
                else
                    return null;
            }
            // Reached only when LoadReportModel returned null, that is, when the class is not
            // registered.
            return report;
        }

        /// <summary>
        /// Carga el reporte para el diseñador
        /// </summary>
        /// <param name="report"></param>
        public ReportTelrovikBase LoadReportToDesign(string fullPathCfg, Dictionary<string, object> customParams)
        {
            //Crea instancia del reporte
            ReportTelrovikBase report = LoadReportModel(fullPathCfg, true);
            if (report != null)
            {
                //Prepara algunas cosas del reporte
                OnLoadReportToDesign(report, customParams);
            }

            return report;
        }

        /// <summary>
        /// Carga el modelo del reporte, en base al nombre del archivo de configuracion
        /// </summary>
        /// <param name="fullPathCfg"></param>
        /// <returns></returns>
        public ReportTelrovikBase LoadReportModel(string fullPathCfg, bool forDesign)
        {
            //Carga el archivo de configuracion
            ReportCfg reportCfg = LoadConfigurationReport(fullPathCfg);

            //Obtiene la lista de parametros
            return LoadReportModel(reportCfg, forDesign);
        }

        public ReportTelrovikBase LoadReportModel(ReportCfg reportCfg, bool forDesign)
        {
            //Antes de cargar, valida que exista esa clase en los tipos de reporte
            if (!TiposReportes.ContainsKey(reportCfg.ClassName)) return null;

            //Crea una instancia del reporte correcto, es importante asegurar que ClassName corresponde con el namespace completo.
            ReportTelrovikBase report = (ReportTelrovikBase)Activator.CreateInstance(TiposReportes[reportCfg.ClassName].Key);

            //Remueve las bandas de encabezado
            DevExpress.XtraReports.UI.Band band = report.Bands.GetBandByType(typeof(DevExpress.XtraReports.UI.ReportHeaderBand));
            if (band != null) report.Bands.Remove(band);
            band = report.Bands.GetBandByType(typeof(DevExpress.XtraReports.UI.PageHeaderBand));
            if (band != null) report.Bands.Remove(band);

            //Asigna los valores de los parametros
            foreach (KeyValuePair<string, object> param in reportCfg.ParameterValues)
            {
                Parameter parameter = report.Parameters[param.Key];
                if (parameter != null)
                    parameter.Value = param.Value;
            }

            //Llama al evento
            OnLoadReportModel(report, forDesign);

            return report;
        }

        /// <summary>
        /// Implantar este metodo para hacer operaciones sobre el reporte despues de cargado el archivo de configuracion
        /// pero antes de cargar los datos.
        /// </summary>
        /// <param name="reportModel"></param>
        /// <param name="helperExcelToReport"></param>
        protected abstract void OnLoadReportToPrint(ReportTelrovikBase reportModel, ServicioTraduccionExcelAReporte helperExcelToReport);

        /// <summary>
        /// Implantar para hacer operaciones sobre el reporte espues de llamado el evento OnLoadReportModel
        /// </summary>
        /// <param name="reportModel"></param>
        /// <param name="customParams">Datos customizados</param>
        protected abstract void OnLoadReportToDesign(ReportTelrovikBase reportModel, Dictionary<string, object> customParams);

        /// <summary>
        /// Implantar este metodo para hacer operaciones sobre el reporte despues de cargado el archivo de configuracion
        /// pero antes de cargar los datos y para el diseñador y la impresion.
        /// </summary>
        /// <param name="reportModel"></param>
        protected abstract void OnLoadReportModel(ReportTelrovikBase reportModel, bool forDesign);

        /// <summary>
        /// Obtiene la estructura del archivo de configuracion
        /// </summary>
        /// <param name="fullPathCfg"></param>
        /// <returns></returns>
        public ReportCfg LoadConfigurationReport(string fullPathCfg)
        {
            // knownTypes holds the types marked with KnownTypeToReportCfgAttribute in the
            // report assembly. The same list must be used for saving and loading, so that those
            // values round-trip.
            return XmlSerializationService.Deserialize<ReportCfg>(fullPathCfg, knownTypes);
        }

        /// <summary>
        /// Guarda la configuracion del reporte
        /// </summary>
        /// <param name="fullName"></param>
        /// <param name="reportCfg"></param>
        /// <param name="reportModel"></param>
        public void SaveConfigurationReport(string fullPathCfg, ReportCfg reportCfg, ReportTelrovikBase reportModel)
        {
            //Valida parametros, primero revisa si hubo algun cambio a nivel parametrica y lo agrega
            //al archivo de cfg.
            reportCfg.ParameterValues.Clear();
            foreach (Parameter parameter in reportModel.Parameters)
            {
                reportCfg.ParameterValues.Add(parameter.Name, parameter.Value);
            }

            //Guarda el archivo en disco
            XmlSerializationService.Serialize<ReportCfg>(fullPathCfg, reportCfg, knownTypes);
        }

        /// <summary>
        /// Crea la configuracion predeterminada
        /// </summary>
        /// <param name="fullClassName"></param>
        /// <returns></returns>
        public ReportCfg CreateReportCfg(string fullClassName)
        {
            return new ReportCfg()
            {
                ClassName = fullClassName
            };
        }

        /// <summary>
        /// Nombre del archivo del archivo diseño, dado el nombre del archivo de configuracion
        /// </summary>
        /// <param name="fullPathCfg"></param>
        /// <returns>null si ninguna de las 2 extensiones definidas se encuentra</returns>
        public string GetDesignFileNameFromConfig(string fullPathCfg)
        {
            String xlsFileName;

            //Valida Xlsx
            if (File.Exists(xlsFileName = Path.ChangeExtension(fullPathCfg, "xlsx")))
                return xlsFileName;

            //Valida Xls
            if (File.Exists(xlsFileName = Path.ChangeExtension(fullPathCfg, "xls")))
                return xlsFileName;

            return null;
        }

        /// <summary>
        /// Localiza un espresion parametrica o asociable a datos en un tag de texto plano para localizar 
        /// nombres de parametros, puede ser un nombre de columna de un data source especifico o un parametro.
        /// </summary>
        /// <param name="report">report a evaluar para encontrar una parametro o columna</param>
        /// <param name="tmpContent">Expresion encontrada en la celda tal cual</param>
        /// <param name="realExpression">Nombre del parametro detectado en la exrpresion de celda</param>
        /// <returns></returns>
        public bool BuscaExpression(DevExpress.XtraReports.UI.XtraReport report, string parametersDatasourceName, string tmpContent, out string realExpression)
        {
            return ServicioTraduccionExcelAReporte.BuscaExpression(report, parametersDatasourceName, tmpContent, out realExpression);
        }

        //***********************************************
        //Metodo:  CargaInfoReportes
        //Descripcion:     Llena los nombres de los reportes con su descripcion, para mostrarse en
        //           un combobox
        //***********************************************
        private void CargaInfoReportes(Assembly assemblyReports)
        {
            if (assemblyReports == null)
                throw new ArgumentNullException("assemblyReports");

            //Limpia el diccionario, para recargar la info dinamicamente
            TiposReportes = new Dictionary<string, KeyValuePair<Type, string>>();

            //Ensambla los tipos de reportes que implanta ese assembly
            if (assemblyReports != null)
            {
                foreach (Type report in assemblyReports.GetExportedTypes())
                {
                    if (report.GetCustomAttributes(typeof(ReportePublicoAttribute), false).GetLength(0) > 0)
                    {
                        //Obtiene el displayname del atributo del reporte.
                        string displayName = report.Name;
                        object[] fields = report.GetCustomAttributes(typeof(DisplayNameAttribute), false);
                        if (fields.GetLength(0) > 0)
                            displayName = (fields[0] as DisplayNameAttribute).DisplayName;

                        //Agrega el nombre del reporte al mapa de info del reporte
                        TiposReportes[report.FullName] = new KeyValuePair<Type, string>(report, displayName);
                    }
                    else if (report.GetCustomAttributes(typeof(KnownTypeToReportCfgAttribute), false).GetLength(0) > 0)
                    {
                        //Agrega el tipo para realizar el deserializing
                        knownTypes.Add(report);
                    }
                    else if (report.GetCustomAttributes(typeof(KnownExtensionToReportCfgAttribute), false).GetLength(0) > 0)
                    {
                        //Agrega la extension y la instancia a los extensions existentes en XtraReports, para designs con excel
                        string id = (report.GetCustomAttributes(typeof(KnownExtensionToReportCfgAttribute), false)[0] as KnownExtensionToReportCfgAttribute).ID;
                        knownExtensions.Add(id);
                        // Creating and registering the extension happens once, when this service
                        // is built, and it applies to XtraReports as a whole, not only to this
                        // instance.
                        DevExpress.XtraReports.Extensions.ReportDesignExtension.RegisterExtension((DevExpress.XtraReports.Extensions.ReportDesignExtension)Activator.CreateInstance(report), id);
                    }
                }
            }
        }


    }
}
