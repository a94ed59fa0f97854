namespace Opus.BusinessComponents.Repositories
{
    using Opus.BusinessDomain;
    using Opus.BusinessDomain.Repositories;

    using NHibernate;

    /// <summary>
    /// Clase  wrapper del repositorios de nHibernate.
    /// </summary>
    /// <remarks>
    /// Objeto <see cref="DocumentoOLE"/>
    /// </remarks>
    public class NHDocumentosOleRepository : NHBaseRepository, IDocumentosOleRepository
    {
        public NHDocumentosOleRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        /// <summary>
        /// Obtiene la instancia del objeto identificado por el parametro dado.
        /// </summary>
        /// <param name="oid"></param>
        /// <returns><see cref="DocumentoOLE"/></returns>        
        public DocumentoOLE ObtenerDocumentoOle(int oid)
        {
            // Session.Get gives null for an unknown oid and returns the instance already tracked
            // by the session when there is one.
            return Session.Get<DocumentoOLE>(oid);
        }        
       
        /// <summary>
        /// Saving is done by the base class helper, so its flush and transaction rules apply.
        /// </summary>
        public void GuardarDocumentoOle(DocumentoOLE doc)
        {
            GuardarEntidad(doc);
        }
    }
}
