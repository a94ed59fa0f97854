namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Destino para el que se prepara un reporte.
    /// </summary>
    public enum ReportTarget
    {
        Preview,
        Printer,
        Excel,
        Print
    }
}
