namespace JalreRex.Presentation.Reporting
{
    /// <summary>
    /// Preferencias de una impresora manual: el tamaño del papel, en décimas de milímetro.
    /// </summary>
    public class ManualPrinterPreferences : PrinterPreferences
    {
        public int PaperHeight { get; set; }
        public int PaperWidth { get; set; }
    }
}
