/*
 * Declares a void callback signature that receives the translation service and a report.
 */
namespace Jalrerex.Commons.Services.VisualReporting
{
	public delegate void AfterFillReportDelegate(ServicioTraduccionVistaAReporte servicioTraduccion, JalreRex.Commons.Services.Reporting.Custom.ReportTelrovikBase reporte);
}
