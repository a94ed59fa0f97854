/*
 * Registers the control module's report service and narrows its report types to ReporteModulo2Base
 * subclasses. When a report model is loaded for printing rather than design, it receives the
 * selected controller's ProjectContext. When the report is loaded to print, its decimal settings
 * are loaded and a handler is hooked into the Excel-to-report translator. That handler replaces
 * the quoted placeholders "DP", "DC", "DCHP" and "DCPOR" in formulas and number formats with zeros
 * sized to those settings. CollectCustomNumberFormats offers formats that use these placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraReports.UI;

using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Gui;

using Opus.Control.AdministradorReportes.Reportes;

namespace Opus.Control.AdministradorReportes.Servicios
{
	public class ServicioReportesUsuarioModulo2 : JalreRex.Commons.Services.Reporting.Custom.ServicioReportesUsuario
	{
		public ServicioReportesUsuarioModulo2()
			: base("AddinReporteadorControl2022.AddinModule", "Jalrerex\\2022", typeof(ReporteModulo2Base).Assembly)
		{
			// The assembly holds the budget module's reports too: only the control ones are this module's.
			foreach (var clase in TiposReportes.Where(t => !typeof(ReporteModulo2Base).IsAssignableFrom(t.Value.Key)).Select(t => t.Key).ToList())
				TiposReportes.Remove(clase);
		}

		protected override void OnBeforePrintReports()
		{
		}

		protected override void OnAfterPrintReports()
		{
		}

		protected override void OnLoadReportToPrint(ReportTelrovikBase reportModel, JalreRex.Commons.Services.Reporting.Custom.ServicioTraduccionExcelAReporte helperExcelToReport)
		{
			var controllerContainer = Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<ControllerContainer>();

			// Without a ControllerContainer, no decimals are loaded and no handler is attached, so
			// placeholders stay in the formats.
			if (controllerContainer != null)
			{
				((ReporteModulo2Base)reportModel).CargaDatosDecimales();
				helperExcelToReport.BeforeProcessCell += helperExcelToReport_BeforeProcessCell;
			}
		}

		private void helperExcelToReport_BeforeProcessCell(object sender, BeforeProcessCellEventArgs e)
		{
			e.Cell.Formula = ReviewFormatString(e.Report, e.Cell.Formula);
			e.Cell.NumberFormat = ReviewFormatString(e.Report, e.Cell.NumberFormat);
		}

		private String ReviewFormatString(XtraReport report, string formatString)
		{
			// The quotes are part of each match, so "\"DC\"" never matches inside "\"DCHP\"". For
			// example, Costos 2 turns "$#,##0.\"DP\"" into "$#,##0.00", and Porcentajes 3 turns
			// "#,##0.\"DCPOR\"%" into "#,##0.000%".
			return formatString.Replace("\"DP\"", new string('0', (report as ReporteModulo2Base).DecInfo.Costos))
				.Replace("\"DC\"", new string('0', (report as ReporteModulo2Base).DecInfo.CantidadesEnMatrices))
				.Replace("\"DCHP\"", new string('0', (report as ReporteModulo2Base).DecInfo.CantidadesEnPlanDeEjecucion))
				.Replace("\"DCPOR\"", new string('0', (report as ReporteModulo2Base).DecInfo.Porcentajes));
		}

		protected override void OnLoadReportToDesign(ReportTelrovikBase reportModel, Dictionary<String, Object> customParams)
		{
		}

		protected override void OnLoadReportModel(JalreRex.Commons.Services.Reporting.Custom.ReportTelrovikBase reportModel, Boolean forDesign)
		{
			if (!forDesign)
			{
				using (new WaitCursor())
				{
					var controllerContainer = Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<ControllerContainer>();
					if (controllerContainer != null)
					{
						// Reports read their data through this ProjectContext; ReporteEDO, for
						// example, opens its session from it.
						var controller = controllerContainer.GetSelectedController();
						((ReporteModulo2Base)reportModel).ProjectContext = controller.ProjectContext;
					}
				}
			}
		}

		/// <summary>
		/// The last two formats differ only in the percent sign: unquoted, it scales the value by
		/// 100; quoted, it is shown as literal text.
		/// </summary>
		protected override void CollectCustomNumberFormats(out String customFormats)
		{
			var lstCustomFrmtsOnly = new List<string>();
			lstCustomFrmtsOnly.Add("$#,##0.\"DP\"");
			lstCustomFrmtsOnly.Add("#,##0.\"DC\"");
			lstCustomFrmtsOnly.Add("#,##0.\"DCHP\"");
			lstCustomFrmtsOnly.Add("#,##0.\"DCPOR\"%");
			lstCustomFrmtsOnly.Add("#,##0.\"DCPOR\"\"%\"");
			customFormats = string.Join("|", lstCustomFrmtsOnly);
		}
	}
}
