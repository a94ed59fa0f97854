/*
 * Exposes a settable attachment document id and attachment count.
 */
namespace Opus.BusinessDomain
{
    public interface IDocumentosAdjuntos
    {
        int DocumentoAdjuntoId { get; set; }

        int TotalAdjuntos { get; set; }
    }
}
