namespace JalreRex.Windows.Core.Collections
{
    using JalreRex.Windows.Core.EventArguments;

    /// <summary>
    /// Representa el método que maneja la inserción de datos en una colección.
    /// </summary>
    public delegate void InsertDataEventHandler<T>(object sender, int index, DataEventArgs<T> data);
}
