using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Windows.Application;
using JalreRex.Windows.ProjectContext;

namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Servicio de los reportes de usuario del módulo de presupuestos: busca los reportes en este ensamblado y los
    /// liga al proyecto de la ventana seleccionada.
    /// </summary>
    public class ServicioReportesUsuarioModulo1 : ServicioReportesUsuario
    {
        public ServicioReportesUsuarioModulo1()
            : base("AddinReporteadorPresupuestos2022.AddinModule", "Jalrerex\\2022", typeof(ReporteModulo1Base).Assembly)
        {
            // The assembly holds the control module's reports too: only the budget ones are this module's.
            foreach (var clase in TiposReportes.Where(t => !typeof(ReporteModulo1Base).IsAssignableFrom(t.Value.Key)).Select(t => t.Key).ToList())
                TiposReportes.Remove(clase);
        }

        protected override void OnLoadReportToPrint(ReportTelrovikBase reportModel, ServicioTraduccionExcelAReporte helperExcelToReport)
        {
            var reporte = reportModel as ReporteModulo1Base;
            if (reporte != null && reporte.ProjectContext != null)
            {
                reporte.CargaDatosDecimales();
                helperExcelToReport.BeforeProcessCell += helperExcelToReport_BeforeProcessCell;
            }
        }

        private void helperExcelToReport_BeforeProcessCell(object sender, BeforeProcessCellEventArgs e)
        {
            e.Cell.Formula = ReviewFormatString(e.Report, e.Cell.Formula);
            e.Cell.NumberFormat = ReviewFormatString(e.Report, e.Cell.NumberFormat);
        }

        /// <summary>
        /// Cambia cada marca de decimales por tantos ceros como indica el proyecto, p. ej. con Costos = 2
        /// "$#,##0.\"DP\"" queda "$#,##0.00".
        /// </summary>
        private String ReviewFormatString(XtraReport report, string formatString)
        {
            var decInfo = ((ReporteModulo1Base)report).DecInfo;
            return formatString.Replace("\"DP\"", new string('0', decInfo.Costos))
                .Replace("\"DC\"", new string('0', decInfo.CantidadesEnMatrices))
                .Replace("\"DCPOR\"", new string('0', decInfo.Porcentajes));
        }

        protected override void OnLoadReportToDesign(ReportTelrovikBase reportModel, Dictionary<String, Object> customParams)
        {
        }

        protected override void OnLoadReportModel(ReportTelrovikBase reportModel, Boolean forDesign)
        {
            if (!forDesign)
            {
                var application = Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<ApplicationModel>();
                if (application.ProjectWindows.Selected != null)
                {
                    var projectContext = application.ProjectWindows.Selected.UIInterface as IProjectContext;
                    // The repositories the report reads its project through (its parameters too) find the project's data
                    // session once it is open.
                    projectContext?.WorkSpaceDataSession.GetConnectionString();
                    ((ReporteModulo1Base)reportModel).ProjectContext = projectContext;
                }
            }
        }

        protected override void CollectCustomNumberFormats(out String customFormats)
        {
            customFormats = string.Join("|", new[] { "$#,##0.\"DP\"", "#,##0.\"DC\"", "#,##0.\"DCPOR\"%", "#,##0.\"DCPOR\"\"%\"" });
        }
    }
}
