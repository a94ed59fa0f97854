/*
 * Static entry points that turn a grid view into a printed or previewed report. Parameters are
 * checked first, then ServicioTraduccionVistaAReporte fills the report from the view, the header
 * template and the printer preferences, and finally the report is shown in a preview dialog or
 * sent to the printer. Printing raises the static BeforePrintReports just before Print, and
 * AfterPrintReports from the report's AfterPrint event.
 */
using System;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Presentation;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using JalreRex.Presentation.Reporting;


namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>
    /// The events are static, so their handlers are shared by all reports and stay subscribed until
    /// removed.
    /// </summary>
    public static class ServicioReportesSistema
    {
        /// <summary>
        /// Ocurre antes de imprimir un reporte
        /// </summary>
        public static event EventHandler BeforePrintReports;

        /// <summary>
        /// Ocurre despues de imprimir un reporte
        /// </summary>
        public static event EventHandler AfterPrintReports;
        

        #region metodos de servicio 

        /// <summary>
        /// Previsualiza un reporte
        /// </summary>
        /// <param name="report"></param>
        /// <param name="viewPresentation"></param>
        /// <param name="reportHeader"></param>
        /// <param name="printerPreferences"></param> 
        /// <param name="titulo"></param>
        public static void PreviewReport(ReportTelrovikBase report, ControlPresentation viewPresentation, XtraReport reportHeader, PrinterPreferences printerPreferences, string titulo, bool debeProcesarPresentacion)
        {
            // Throws before anything is built if any required object is null.
            ValidaParametros(report, viewPresentation, reportHeader, printerPreferences,titulo);
            // The preview also builds with ReportTarget.Print, so both paths produce the same
            // report.
            BuildReportFromView(report, viewPresentation, reportHeader, printerPreferences,titulo, ReportTarget.Print, debeProcesarPresentacion);       
            ShowPreview(report);
        }

        /// <summary>
        /// Imprime un reporte
        /// </summary>
        /// <param name="report"></param>
        /// <param name="viewPresentation"></param>
        /// <param name="reportHeader"></param>
        /// <param name="printerPreferences"></param>
        /// <param name="titulo"></param>
        public static void PrintReport(ReportTelrovikBase report,
                                        ControlPresentation viewPresentation,
                                       XtraReport reportHeader, PrinterPreferences printerPreferences,
                                       string titulo, bool esReporteDesglose)
        {
            ValidaParametros(report, viewPresentation, reportHeader, printerPreferences, titulo);
            // The last argument is esReporteDesglose, passed in the same position that
            // PreviewReport uses for debeProcesarPresentacion.
            BuildReportFromView(report, viewPresentation, reportHeader, printerPreferences,titulo, ReportTarget.Print,esReporteDesglose);

            // Each call adds one more handler to this report's AfterPrint.
            report.AfterPrint += new EventHandler(reporte_AfterPrint);
            // Printer settings are taken from the preferences after the report is built.
            report.PrinterSettings = printerPreferences.ConfiguracionImpresora;

            // Text exports take the displayed text of each value.
            report.PrintingSystem.ExportOptions.Text.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text;
            // Subscribers run before Print is called.
            OnBeforePrintReports();
            report.Print();
        }

         #endregion
    


        #region imprimir o vista preliminar

        private static void ShowPreview(ReportTelrovikBase report)
        {
            report.ShowPreviewDialog();
        }

        #endregion

        #region propagacion de eventos de impresión

        private static void OnBeforePrintReports()
        {
            // Raises the event only when there are subscribers. Sender and arguments are null, so
            // handlers cannot tell which report is printing.
            if (BeforePrintReports != null)
            {
                BeforePrintReports(null, null);
            }
        }

        private static void reporte_AfterPrint(object sender, EventArgs e)
        {
            OnAfterPrintReports();
        }

        private static void OnAfterPrintReports()
        {
            if (AfterPrintReports != null)
            {
                AfterPrintReports(null, null);
            }
        }

        #endregion
    
    
        /// <summary>
        /// The title is not validated, so a null or empty title passes.
        /// </summary>
        private static void ValidaParametros(ReportTelrovikBase report, ControlPresentation viewPresentation, XtraReport reportHeader, PrinterPreferences printerPreferences, string titulo)
        {
            // Checks in order and throws ArgumentNullException for the first null among report,
            // view, header and printer preferences.
            if (report == null)
                throw new ArgumentNullException("report", "El objeto de reporte debe estar instanciado");

            if (viewPresentation == null)
                throw new ArgumentNullException("viewPresentation", "El objeto de presentacion de la vista debe estar instanciado");

            if (reportHeader == null)
                throw new ArgumentNullException("reportHeader", "El objeto de reporte para el encabezado del reporte debe estar instanciado");

            if (printerPreferences == null)
                throw new ArgumentNullException("printerPreferences", "El objeto de preferencias de impresion debe estar instanciado");
            
        }

        /// <summary>
        /// The report takes the view's columns, the header template and the printer preferences
        /// (ServicioTraduccionVistaAReporte), then prepares its own data.
        /// </summary>
        private static void BuildReportFromView(ReportTelrovikBase report,ControlPresentation viewPresentation,XtraReport reportHeader,PrinterPreferences printerPreferences,string titulo,ReportTarget reportTarget,bool debeProcesarPresentacion)
       {
            ///CONSTRUIR EL REPORTE 
            ///report = report + view
            new ServicioTraduccionVistaAReporte(report, viewPresentation, reportHeader, printerPreferences, titulo, reportTarget, debeProcesarPresentacion)
                .ConvierteVistaAReporte();
       }


    }   
}
