/*
 * Names the Odoo 13 custom fields that the inherited payment model reads and writes: the project
 * name, the sent-to-Opus flag, the document, the payment type and the estimate code.
 */
using Opus.Control.Odoo.Model;
using Opus.Control.Domain.Proyecto;
using JalreRex.Data;
using JalreRex.Odoo;

namespace Opus.Control.Odoo.Trece
{
    class Payment : OdooPaymentModel
    {
        internal Payment(
            ProjectDataContext context,
            OdooService odoo, 
            int companyId, 
            int currencyId, 
            CProyecto project) 
            : base(context, odoo, companyId, currencyId, project)
        {

        }

        /// <summary>
        /// Must match the project name field that InvoiceBuilderV13 writes on bills.
        /// </summary>
        protected override string ProjectNameParamName
        {
            get { return "opus_project_name"; }
        }

        /// <summary>
        /// The document, payment type and estimate code fields carry the same names the bill
        /// builder fills in, so payments can be matched back to their bills.
        /// </summary>
        protected override string SentToOpusField { get { return "sent_to_opus"; } }
        protected override string OpusDocumentField { get { return "opus_document"; } }
        protected override string OpusPaymentTypeField { get { return "opus_payment_type"; } }
        protected override string OpusEstimateCodeField { get { return "opus_estimate_code"; } }
    }
}
