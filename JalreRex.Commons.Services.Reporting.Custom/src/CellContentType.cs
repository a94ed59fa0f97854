namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Contenido de una celda del diseño en Excel.
    /// </summary>
    public enum CellContentType
    {
        Label,
        Field,
        Expression,
        Image,
        MailMerge
    }
}
