namespace JalreRex.Windows.Commands
{
    /// <summary>
    /// Representa el método que actualiza el estado de un comando.
    /// </summary>
    public delegate void UpdateDelegate(Command command);
}
