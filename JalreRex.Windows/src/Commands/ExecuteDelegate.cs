namespace JalreRex.Windows.Commands
{
    /// <summary>
    /// Representa el método que ejecuta un comando.
    /// </summary>
    public delegate void ExecuteDelegate(Command command);
}
