namespace JalreRex.Windows.Core.EventArguments
{
    /// <summary>
    /// Representa el método que maneja un evento con datos.
    /// </summary>
    public delegate void DataEventHandler<T>(object sender, DataEventArgs<T> e);
}
