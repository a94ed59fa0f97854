namespace Opus.Control.Domain.Bodega
{
    /// <summary>
    /// How a warehouse document came to be: written by the initialisation of issues.
    /// </summary>
    public enum ModoBodega
    {
        Inicializado
    }
}
