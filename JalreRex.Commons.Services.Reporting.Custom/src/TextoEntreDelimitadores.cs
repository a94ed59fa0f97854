namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Pares de delimitadores entre los que ReportTelrovikBase.ObtenerTextoEntredelimitadores toma
    /// el texto.
    /// </summary>
    public enum TextoEntreDelimitadores
    {
        /// <summary>Entre corchetes: "[Importe]" da "Importe".</summary>
        Simbolo
    }
}
