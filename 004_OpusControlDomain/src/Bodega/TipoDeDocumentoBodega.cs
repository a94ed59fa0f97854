namespace Opus.Control.Domain.Bodega
{
    public enum TipoDeDocumentoBodega
    {
        Entrada,
        Salida
    }
}
