/*
 * Fills the Excel task pane with report-design tools each time it is about to be shown. Settings
 * read from an XML file in the common application data folder give a report configuration path and
 * custom parameters. A report service loads that report, and the embedded tools view is then
 * initialized with the Excel application, the service and the loaded report. Failures are reported
 * in message boxes instead of being thrown to the host.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AddinExpress.XL;
using AddinExpress.MSO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace AddinReporteadorPresupuestos2022
{
    using JalreRex.Commons.Services;
    using JalreRex.Commons.Services.Reporting.Custom;
    using Opus.Planet.AdministradorReportes.Services;

    public partial class ADXExcelReporterPane : AddinExpress.XL.ADXExcelTaskPane
    {
        public ADXExcelReporterPane()
		{
			InitializeComponent();
		}

		private Excel.Application ExcelApp { get { return (Excel.Application)ExcelAppObj; } }
        #region Custom ToolBar
        /// <summary>
        /// Runs on every show of the pane, so the settings file is read again and the tools view
        /// initialized again each time. With CommonApplicationData at C:\ProgramData, the file read
        /// is C:\ProgramData\Jalrerex\2022\ReportDesignerParams.xml.
        /// </summary>
        private void ADXExcelReporterPane_ADXBeforeTaskPaneShow(object sender, AddinExpress.XL.ADXBeforeTaskPaneShowEventArgs e)
        {
            try
            {
                var reportDesignerParams = XmlSerializationService.Deserialize<ReportDesignerParams>(System.IO.Path.Combine(
                    System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Jalrerex\\2022"),
                    "ReportDesignerParams.xml"));
                this.Initialize(reportDesignerParams.FilePathReportCfg, reportDesignerParams.CustomParams);                
            }
            catch (Exception exc)
            {
                // Any error, including a missing or malformed settings file, is shown in full with
                // its stack trace.
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
        }        
        #endregion
        internal void Initialize(string filePathReportCfg, Dictionary<string, object> customParams)
        {           
            try
            {                                
                var srvRepositorios = new ServicioReportesUsuarioModulo1();
                var reportTelrovikBase = srvRepositorios.LoadReportToDesign(filePathReportCfg, customParams);
                // A null report means the configuration could not be loaded, so the tools view is
                // left as it was and only a message naming the path appears.
                if (reportTelrovikBase != null)
                {
                    // The service instance that loaded the report is passed along with it.
                    this.reportToolsView1.Initialize(this.ExcelApp, srvRepositorios, reportTelrovikBase, filePathReportCfg);
                }
                else
                	System.Windows.Forms.MessageBox.Show(string.Format("No se pudo cargar el reporte {0}", filePathReportCfg));

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
        }
    }
}
