/*
 * Loads a DocumentoOLE by oid and saves one back.
 */
namespace Opus.BusinessDomain.Repositories
{
    public interface IDocumentosOleRepository
    {
        DocumentoOLE ObtenerDocumentoOle(int oid);

        void GuardarDocumentoOle(DocumentoOLE doc);        
    }
}
