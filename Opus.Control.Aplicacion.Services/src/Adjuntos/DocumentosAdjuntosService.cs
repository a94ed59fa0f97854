/*
 * Links attached documents to domain entities and opens them. AdjuntarArchivo creates a
 * DocumentosAdjuntos when the entity has none and saves it through BaseDao. It then flushes the
 * session, copies the document Id into the entity's AttachId, saves the entity and shows an info
 * message. MostrarAdjuntos opens a document whose path exists locally, or otherwise loads it by
 * AttachId and unzips it.
 */
using JalreRex.Dao;
using JalreRex.Domain;
using JalreRex.Gui;
using Opus.Control.Domain;
using Opus.Control.Domain.Comunes;

using JalreRex.Data;

namespace Opus.Control.Aplicacion.Services.Adjuntos
{
    public class DocumentosAdjuntosService
    {
        private ProjectContext projectContext;

        public DocumentosAdjuntosService(ProjectContext projectContext)
        {
            this.projectContext = projectContext;
        }

        public void AdjuntarArchivo<TDomainEntity, TViewEntity>(Entity entity)
        {
            if (entity.AttahedDocument == null)
                entity.AttahedDocument = projectContext.DataContext.New<DocumentosAdjuntos>();

            GuardarDocumentoAdjunto<TDomainEntity, TViewEntity>(entity.AttahedDocument, entity);
        }

        private void GuardarDocumentoAdjunto<TDomainEntity, TViewEntity>(DocumentosAdjuntos documento, Entity entity)
        {
            GuardarDocumentoAdjunto(documento);
            // The session is flushed before the document Id is read and copied to the entity.
            projectContext.DataContext.FlushSession();
            entity.AttachId = documento.Id;
            // The double cast through object is needed because TDomainEntity has no constraint; it
            // throws when entity is not of that type.
            projectContext.DataContext.Save<TDomainEntity>((TDomainEntity)(object)entity);
            projectContext.ShowMessage(new JalreRex.Commons.Domain.Message(Application.Terminologia.Traduce, JalreRex.Commons.Domain.SeverityType.Info, "promesadepago-grabar", "Terminó de subir los datos."));
        }

        private void GuardarDocumentoAdjunto(DocumentosAdjuntos documento)
        {
            BaseDao<DocumentosAdjuntos>.Save(documento);
        }

        /// <summary>
        /// Ids of zero or less give null, and so does any exception, including a failed cast to T.
        /// </summary>
        public T ObtenerDocumentosAdjuntos<T>(int attachId) where T : DocumentosAdjuntos
        {
            try
            {
                if (attachId > 0)
                    return (T)BaseDao<DocumentosAdjuntos>.ActualSession.Get<DocumentosAdjuntos>(attachId);
                else return null;
            }
            catch { return null; }
        }
        public void MostrarAdjuntos(Entity entity)
        {
            // An AttachId of -1 means there is no attachment to show.
            if (entity.AttachId == -1)
                return;

            // When the attached path exists as a file or a directory, the document is opened with
            // Consultar and nothing is loaded or unzipped.
            if (entity.AttahedDocument != null && (System.IO.File.Exists(entity.AttahedDocument.Path) == true || System.IO.Directory.Exists(entity.AttahedDocument.Path) == true))
            {
                entity.AttahedDocument.Consultar();
                return;
            }

            if (entity.AttachId == -1 || entity.AttahedDocument == null)
                entity.AttahedDocument = ObtenerDocumentosAdjuntos<DocumentosAdjuntos>(entity.AttachId);

            if (entity.AttahedDocument != null)
                entity.AttahedDocument.Unzipear();
        }
    }
}
