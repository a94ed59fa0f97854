namespace JalreRex.Windows
{
    /// <summary>
    /// Registro de los objetos de la aplicación que lanzan eventos, por nombre (p. ej. "MainForm").
    /// </summary>
    public interface IEventLauncher
    {
        object GetItem(string name);

        void AddItem(string name, object item);
    }
}
