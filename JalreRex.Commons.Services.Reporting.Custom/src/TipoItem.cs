namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Tipo de elemento del explorador de reportes.
    /// </summary>
    public enum TipoItem
    {
        Carpeta,
        Archivo,
        OtroArchivo
    }
}
