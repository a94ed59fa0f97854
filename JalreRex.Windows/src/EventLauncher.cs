namespace JalreRex.Windows
{
    using Jalrerex.Container;

    /// <summary>
    /// Registro de los objetos que lanzan eventos, guardados por nombre.
    /// </summary>
    public class EventLauncher : Container<object>, IEventLauncher
    {
    }
}
