namespace JalreRex.Windows.Application
{
    /// <summary>
    /// Representa el método que maneja un evento de la aplicación.
    /// </summary>
    public delegate void ApplicationEventEventHandler(object sender, ApplicationEventEventArgs e);
}
