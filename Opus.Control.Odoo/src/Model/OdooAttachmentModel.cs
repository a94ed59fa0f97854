using Opus.Control.Domain.Comunes;
using JalreRex.Data;
using JalreRex.Odoo;
using System.Collections.Generic;
using JalreRex.Domain;

namespace Opus.Control.Odoo.Model
{
    /// <summary>
    /// Modelo para gestionar transacciones con Odoo sobre los anexos.
    /// </summary>
    internal class OdooAttachmentModel
    {
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="projectContext"> Contexto. </param>
        /// <param name="odooService"> Interface con Odoo. </param>
        /// <param name="companyId"> Identificador de la empresa. </param>
        internal OdooAttachmentModel(
            ProjectDataContext projectContext,
            OdooService odooService,
            int companyId)
        {
            Context = projectContext;
            Odoo = odooService;
            CompanyId = companyId;
        }
        #endregion Constructor

        #region Propiedades.

        /// <summary>
        /// El nombre del modelo en Odoo.
        /// </summary>
        protected string ModelName => "ir.attachment";
        #endregion Propiedades

        #region Propiedades protegidas.

        /// <summary>
        /// Contexto de base de datos.
        /// </summary>
        protected ProjectDataContext Context { get; }

        /// <summary>
        /// Interface con Odoo.
        /// </summary>
        protected OdooService Odoo { get; }

        /// <summary>
        /// Identificador de la empresa.
        /// </summary>
        protected int CompanyId { get; }

        /// <summary>
        /// El campo en Odoo del identificador de la empresa.
        /// </summary>
        protected virtual string AttachmentCompanyIdField => "company_id";

        /// <summary>
        /// El campo de nombre.
        /// </summary>
        protected virtual string AttachmentNameField => "name";

        /// <summary>
        /// El campo tipo del documento.
        /// </summary>
        protected virtual string AttachmentTypeField => "type";

        /// <summary>
        /// El archivo.
        /// </summary>
        protected virtual string AttachmentDatasField => "datas";

        /// <summary>
        /// Nombre del archivo.
        /// </summary>
        protected virtual string AttachmentDatasFnameField => "datas_fname";

        /// <summary>
        /// Storage name.
        /// </summary>
        protected virtual string AttachmentStoreFnameField => "store_fname";

        /// <summary>
        /// Res model.
        /// </summary>
        protected virtual string AttachmentResModelField => "res_model";

        /// <summary>
        /// Res id.
        /// </summary>
        protected virtual string AttachmentResIdField => "res_id";

        /// <summary>
        /// Res name.
        /// </summary>
        protected virtual string AttachmentResNameField => "res_name";

        /// <summary>
        /// El campo en Odoo del nombre del registro.
        /// </summary>
        protected virtual string NameField => "name";
        #endregion Propiedades protegidas

        #region Métodos públicos.

        /// <summary>
        /// Inserta para una entidad cualquiera y clave en Odoo.
        /// </summary>
        internal void Insert(IAttachable entity, int odooModelInstanceId, string odooModelName)
        {
            // TotalAdjuntos gates the database read, so a record reporting 0 attachments is never
            // loaded even if rows exist.
            if (entity.TotalAdjuntos > 0)
            {
                DocumentosAdjuntos doc;

                // The session is closed before the Odoo calls so it is not held open during slow
                // network uploads; the attachment data must therefore be loaded by Get and not
                // lazily.
                using (var session = Context.SessionProvider.OpenSession())
                {
                    doc = session.Get<DocumentosAdjuntos>(entity.AttachId);
                }

                if (doc != null)
                {
                    // There are ten fixed slots and each is uploaded only when it has a name; a
                    // slot with data but no name is skipped.
                    if (!string.IsNullOrEmpty(doc.NombreAdjunto1))
                    {
                        AddAttachment(odooModelName, odooModelInstanceId, doc.NombreAdjunto1, doc.DocumentoAdjunto1);
                    }

                    if (!string.IsNullOrEmpty(doc.NombreAdjunto2))
                    {
                        AddAttachment(odooModelName, odooModelInstanceId, doc.NombreAdjunto2, doc.DocumentoAdjunto2);
                    }

                    if (!string.IsNullOrEmpty(doc.NombreAdjunto3))
                    {
                        AddAttachment(odooModelName, odooModelInstanceId, doc.NombreAdjunto3, doc.DocumentoAdjunto3);
                    }

                    if (!string.IsNullOrEmpty(doc.NombreAdjunto4))
                    {
                        AddAttachment(odooModelName, odooModelInstanceId, doc.NombreAdjunto4, doc.DocumentoAdjunto4);
                    }

                    if (!string.IsNullOrEmpty(doc.NombreAdjunto5))
                    {
                        AddAttachment(odooModelName, odooModelInstanceId, doc.NombreAdjunto5, doc.DocumentoAdjunto5);
                    }

                    if (!string.IsNullOrEmpty(doc.NombreAdjunto6))
                    {
                        AddAttachment(odooModelName, odooModelInstanceId, doc.NombreAdjunto6, doc.DocumentoAdjunto6);
                    }

                    if (!string.IsNullOrEmpty(doc.NombreAdjunto7))
                    {
                        AddAttachment(odooModelName, odooModelInstanceId, doc.NombreAdjunto7, doc.DocumentoAdjunto7);
                    }

                    if (!string.IsNullOrEmpty(doc.NombreAdjunto8))
                    {
                        AddAttachment(odooModelName, odooModelInstanceId, doc.NombreAdjunto8, doc.DocumentoAdjunto8);
                    }

                    if (!string.IsNullOrEmpty(doc.NombreAdjunto9))
                    {
                        AddAttachment(odooModelName, odooModelInstanceId, doc.NombreAdjunto9, doc.DocumentoAdjunto9);
                    }

                    if (!string.IsNullOrEmpty(doc.NombreAdjunto10))
                    {
                        AddAttachment(odooModelName, odooModelInstanceId, doc.NombreAdjunto10, doc.DocumentoAdjunto10);
                    }
                }
            }
        }
        #endregion Métodos públicos

        #region Métodos protegidos.

        /// <summary>
        /// Agrega un anexo al registro.
        /// </summary>
        /// <param name="odooModelName"> Nombre del modelo. </param>
        /// <param name="odooModelInstanceId"> Identificador de la instancia. </param>
        /// <param name="attachmentName"> Nombre del archivo. </param>
        /// <param name="attachmentData"> Archivo. </param>
        protected virtual void AddAttachment(string odooModelName, int odooModelInstanceId, string attachmentName, string attachmentData)
        {
            // The parent record's name is read so the attachment shows the right res_name; a
            // missing record gives an empty name instead of failing.
            var modelInstance = Odoo.Read(odooModelName, new int[] { odooModelInstanceId }, new string[] { NameField });
            var modelInstanceName = modelInstance.Count == 0 ? string.Empty : modelInstance[0][NameField].ToString();

            var prams = new Dictionary<string, object>()
                                {
                                    { AttachmentCompanyIdField, CompanyId },
                                    { AttachmentNameField, System.IO.Path.GetFileNameWithoutExtension(attachmentName) },
                                    { AttachmentTypeField, "binary" },
                                    { AttachmentDatasField, attachmentData },
                                    { AttachmentDatasFnameField, attachmentName },
                                    { AttachmentStoreFnameField, System.IO.Path.GetFileNameWithoutExtension(attachmentName) },
                                    { AttachmentResModelField, odooModelName },
                                    { AttachmentResIdField, odooModelInstanceId },
                                    { AttachmentResNameField, modelInstanceName }
                                };

            Odoo.CreateRecord(ModelName, prams);
        }
        #endregion Métodos protegidos.
    }
}
