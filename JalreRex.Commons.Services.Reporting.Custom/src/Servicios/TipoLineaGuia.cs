namespace JalreRex.Commons.Services.Reporting.Custom.Servicios
{
    /// <summary>
    /// Tipo de línea guía de una celda de WBS.
    /// </summary>
    public enum TipoLineaGuia
    {
        Vertical,
        Horizontal
    }
}
