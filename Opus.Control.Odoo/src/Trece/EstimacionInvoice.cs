/*
 * Creates the Odoo 13 bill for an estimate to pay. It finds the contract's purchase order, asks
 * InvoiceBuilderV13 for the header and lines, creates the account.move, and then attaches the
 * estimate file. The contractor partner and the classification product are created on demand, and
 * the classification is written back to the local database.
 */
using Opus.Control.Domain.Proyecto;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Contratos;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Trece
{
    internal class EstimacionInvoice : OdooEstimacionInvoiceModel
    {
        #region Internal Constructors

        internal EstimacionInvoice(ProjectDataContext contex, OdooService odoo, int companyId, int currencyId, CProyecto project)
            : base(contex, odoo, companyId, currencyId, project)
        {
            // The builder must exist before InsertInvoice runs, because that method calls it
            // directly.
            InvoiceBuilder = new InvoiceBuilderV13(contex, odoo, companyId, currencyId, project, DecimalFormat);
        }

        #endregion


        #region Protected Properties

        /// <summary>
        /// Both the created bill and its attachment target account.move.
        /// </summary>
        protected override string ModelName
        {
            get { return "account.move"; }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The id passed in is the one returned by InsertInvoice, so this runs after the bill
        /// exists.
        /// </summary>
        protected override void InsertAttachment(EstimacionPorPagar entity, int accountInvoiceId)
        {
            var attachmentModelInstance = new Attachment(Context, Odoo, CompanyId);
            attachmentModelInstance.Insert(entity, accountInvoiceId, ModelName);
        }

        /// <summary>
        /// Returns the id of the new account.move record.
        /// </summary>
        protected override int InsertInvoice(EstimacionPorPagar estimacion, int productTemplateId,
            int accountExpenseId, int taxId, int accountAnalyticAccountId, int analyticTagId, int partnerId)
        {
            // Links the bill to the contract's purchase order. The builder accepts a null order
            // and then sends purchase id 0 and an empty origin.
            var purchaseOrder = GetPurchaseOrderDto(estimacion.Contrato);
            // An estimate is billed as quantity 1 in the unit "partida", so the line amounts alone
            // carry the value.
            var prams = InvoiceBuilder.GetInvoiceArgs(estimacion, purchaseOrder, EstimatePayment, accountExpenseId, accountAnalyticAccountId, productTemplateId, taxId, analyticTagId, 1, "partida", partnerId);
            return Odoo.CreateRecord(ModelName, prams);
        }

        /// <summary>
        /// Resolves the contractor to an existing Odoo partner or creates a new one.
        /// </summary>
        protected override int GetPartnerId(Contratista contratista)
        {
            return new PartnerModel(Context, Odoo, CompanyId, CurrencyId, Project).Insert(contratista);
        }

		/// <summary>
		/// Gives 0 for an unknown classification. For a classification not yet in Odoo, it creates
		/// the product and saves the returned id before returning it.
		/// </summary>
		protected override int GetClassificationMappedProductTemplateId(int clasificacionId)
		{
			using (var session = Context.SessionProvider.OpenSession())
			{
				Clasificacion = session.Get<Opus.Control.Domain.Contratos.Clasificacion>(clasificacionId);

				if (Clasificacion == null)
					return 0;

				if (Clasificacion.IdOdoo == 0)
				{
					var product = new Product(Context, Odoo, CompanyId, CurrencyId);
					Clasificacion.IdOdoo = product.InsertClassficationProduct(Clasificacion);
					session.Save(Clasificacion);
					// Without this flush, the new IdOdoo would not be written and a duplicate
					// product would be created next time.
					session.Flush();
				}

				return Clasificacion.IdOdoo;
			}
		}
		#endregion
	}
}
