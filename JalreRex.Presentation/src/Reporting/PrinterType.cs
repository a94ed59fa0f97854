namespace JalreRex.Presentation.Reporting
{
    /// <summary>
    /// Clase de impresora: la del sistema, o una manual cuyo papel da el usuario.
    /// </summary>
    public enum PrinterType
    {
        Sistema,
        Manual
    }
}
