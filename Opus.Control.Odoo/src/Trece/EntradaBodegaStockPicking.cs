/*
 * Names the custom Odoo fields that the inherited stock-picking model uses for incoming warehouse
 * receipts. The fields mark the sent flag, the project name, the code and the document.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Trece
{
    class EntradaBodegaStockPicking : OdooEntradaBodegaStockPickingModel
    {
        internal EntradaBodegaStockPicking(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId, project)
        {
        }

        /// <summary>
        /// Name of the flag field on the picking that tells whether it has been sent to Opus.
        /// </summary>
        protected override string SentToOpusField
        {
            get
            {
                return "sent_to_opus";
            }
        }

        /// <summary>
        /// Field holding the project name; it must match the field used on invoices and orders.
        /// </summary>
        protected override string OpusProjectNameField
        {
            get
            {
                return "opus_project_name";
            }


        }

        /// <summary>
        /// Field holding the Opus code of the picking.
        /// </summary>
        protected override string OpusCodeField
        {
            get
            {
                return "opus_code";
            }
        }

        /// <summary>
        /// Field holding the Opus document reference.
        /// </summary>
        protected override string OpusDocumentField
        {
            get
            {
                return "opus_document";
            }
        }
    }
}
