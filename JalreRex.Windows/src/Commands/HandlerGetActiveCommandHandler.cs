namespace JalreRex.Windows.Commands
{
    /// <summary>
    /// Representa el método que obtiene el manejador de comandos activo.
    /// </summary>
    public delegate ICommandHandler HandlerGetActiveCommandHandler(object sender, CommandEventArgs e);
}
