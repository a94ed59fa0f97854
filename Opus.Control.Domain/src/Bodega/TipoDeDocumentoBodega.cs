/*
 * Distinguishes warehouse entry documents (0) from exit documents (1).
 */
namespace Opus.Control.Domain.Bodega
{
    public enum TipoDeDocumentoBodega
    {
        Entrada,
        Salida,
        /// <summary>
        /// EntradaDeBodega and SalidaDeBodega are aliases of 0 and 1.
        /// </summary>
        EntradaDeBodega = Entrada,
        SalidaDeBodega = Salida
    }
}
