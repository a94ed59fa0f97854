namespace Opus.Control.Domain.Bodega
{
    public enum TipoDeEstadoBodega
    {
        Bodega,
        Servicio
    }
}
