namespace JalreRex.Windows.Core.EventArguments
{
    /// <summary>
    /// Representa el método que maneja el cambio de una propiedad.
    /// </summary>
    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
}
