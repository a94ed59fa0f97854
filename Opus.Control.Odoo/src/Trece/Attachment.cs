/*
 * Attaches a file to an existing Odoo record by creating an ir.attachment-style record. The
 * attachment holds the company, the file name, the base64 data passed in as attachmentData, and
 * the target model, id and display name.
 */
using System.Collections.Generic;
using System.IO;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Trece
{
    internal class Attachment : OdooAttachmentModel
    {
        #region Internal Constructors
        internal Attachment(ProjectDataContext context, OdooService odooService, int companyId) : base(context, odooService, companyId)
        {
        }
        #endregion

        #region Protected Methods
        protected override void AddAttachment(string odooModelName, int odooModelInstanceId, string attachmentName, string attachmentData)
        {
            // Reads only the name field of the target record, so the attachment can carry a
            // readable resource name.
            var models = Odoo.Read(odooModelName, new[] { odooModelInstanceId }, new[] { NameField });
            // If the target record is not found, the resource name is left empty and the
            // attachment is still created.
            var resName = models.Count == 0 ? string.Empty : models[0][NameField].ToString();

            // The name and the stored file name both drop the extension: "plano.pdf" becomes
            // "plano".
            var attachment = new Dictionary<string, object>
            {
                { AttachmentCompanyIdField, CompanyId },
                { AttachmentNameField, Path.GetFileNameWithoutExtension(attachmentName) },
                { AttachmentTypeField, "binary" },
                { AttachmentDatasField, attachmentData },
                { AttachmentStoreFnameField, Path.GetFileNameWithoutExtension(attachmentName) },
                { AttachmentResModelField, odooModelName },
                { AttachmentResIdField, odooModelInstanceId },
                { AttachmentResNameField, resName }
            };

            // The record is created in this class's own ModelName, not in the target model passed
            // as odooModelName.
            Odoo.CreateRecord(ModelName, attachment);
        }
        #endregion
    }
}
