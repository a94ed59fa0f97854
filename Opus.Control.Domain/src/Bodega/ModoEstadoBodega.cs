namespace Opus.Control.Domain.Bodega
{
    /// <summary>
    /// Whether a warehouse document or movement was created by the initialisation of issues or
    /// saved by the user.
    /// </summary>
    public enum ModoEstadoBodega
    {
        Inicializado,
        Guardado
    }
}
