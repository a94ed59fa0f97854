namespace JalreRex.Commons.Services.Reporting.Custom.Servicios
{
    /// <summary>
    /// Se llama después de dar formato a una banda del reporte por WBS, con su nivel.
    /// </summary>
    public delegate void AfterFormatReportDelegate(DevExpress.XtraReports.UI.Band band, int nivel);
}
