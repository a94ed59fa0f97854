/*
 * Loads DocumentosAdjuntos by oid and saves them under an owner oid.
 */
namespace Opus.BusinessDomain.Repositories
{
    public interface IAdjuntosRepository
    {
        DocumentosAdjuntos ObtenerAdjuntos(int oid);

        void GuardarAdjuntos(DocumentosAdjuntos adjuntos, int ownerOid);
    }
}
