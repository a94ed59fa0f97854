/*
 * Builds XML-RPC arguments for Odoo 13 vendor bills in account.move. It renames the inherited
 * fields to their version 13 names and assembles a header with the date, journal, company,
 * currency, partner, purchase link and Opus reference fields. GetInvoiceArgs picks the line
 * builder by the type of the payable entity. GetRefoundInvoiceArgs builds a one-line bill for a
 * contract's warranty refund. Each line is wrapped as an Odoo create command, so the bill and its
 * lines are created in one call. Products, units of measure and purchase order names are looked up
 * through Product, uom.uom and ContratoPurchaseOrder.
 */
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;
using System.Collections.Generic;
using CookComputing.XmlRpc;

namespace Opus.Control.Odoo.Trece
{
    /// <summary>
    /// Inherits the line calculations for estimates, advances and consumptions; only field names,
    /// header assembly and lookups are overridden.
    /// </summary>
    internal class InvoiceBuilderV13 : Opus.Control.Odoo.Doce.InvoiceBuilderV12
    {
        public InvoiceBuilderV13(
            ProjectDataContext context,
            OdooService odoo,
            int companyId,
            int currencyId,
            CProyecto project,
            ICultureFormat format
        ) : base(context, odoo, companyId, currencyId, project, format) { }

        #region Protected Properties

        /// <summary>
        /// Odoo 13 renamed the bill date, due date and origin fields to invoice_date,
        /// invoice_date_due and invoice_origin.
        /// </summary>
        protected override string DateInvoiceField
        {
            get { return "invoice_date"; }
        }

        protected override string DateDueField
        {
            get { return "invoice_date_due"; }
        }

        protected override string OriginField
        {
            get { return "invoice_origin"; }
        }

        /// <summary>
        /// Custom fields that tie a bill back to its Opus project, document, estimate and payment
        /// type.
        /// </summary>
        protected override string OpusProjectNameField
        {
            get { return "opus_project_name"; }
        }

        protected override string OpusDocumentField
        {
            get { return "opus_document"; }
        }

        protected override string OpusEstimateField
        {
            get { return "opus_estimate_code"; }
        }

        protected override string OpusPaymentField
        {
            get { return "opus_payment_type"; }
        }

        /// <summary>
        /// Field names on the move lines: analytic account, unit of measure, and taxes as tax_ids.
        /// </summary>
        protected override string AccountAnalyticIdField
        {
            get { return "analytic_account_id"; }
        }

        protected override string UnitOfMeasureField
        {
            get { return "product_uom_id"; }
        }

        protected override string InvoiceLineTaxIds
        {
            get { return "tax_ids"; }
        }
        #endregion
        /// <summary>
        /// Returns header fields plus invoice lines under InvoiceLineIds. The bill date, invoice
        /// date and due date are all set to the document date, so the bill is due on the day it is
        /// dated.
        /// </summary>
        public override Dictionary<string, object> GetInvoiceArgs(
            EntidadPagable entidad,
            PurchaseOrderDto purchaseOrder,
            string paymentType,
            int accountExpenseId,
            int accountAnalyticAccountId,
            int productTemplateId,
            int taxId,
            int analyticTagId,
            decimal quantity,
            string unitOfMeasure = "",
            int partnerId = 0
        )
        {
            var documentDate = GetDocumentDate(entidad);
            // The contract code feeds both the document field and the first part of the estimate
            // reference.
            var contractCode = GetContractCode(entidad);

            var absolutArgs = new Dictionary<string, object>
            {
                {DateField, documentDate},
                {DateInvoiceField, documentDate},
                {DateDueField, documentDate},
                {TypeField, "in_invoice"},
                {JournalIdField, GetJournalId()},
                {CompanyIdField, CompanyId},
                {CurrencyIdField, CurrencyId},
                {PartnerIdField, partnerId},
                {PurchaseIdField, purchaseOrder?.Id ?? 0},
                {OriginField, GetPurchaseOrderName(purchaseOrder?.Id ?? 0)},
                {OpusProjectNameField, Project.Nombre},
                {OpusEstimateField, contractCode+"|"+entidad.Clave},
                {OpusDocumentField, contractCode},
                {OpusPaymentField, paymentType}
            };

            var invoiceLineArguments = new List<Dictionary<string, object>>();

            // The line builder is chosen by the runtime type of the entity.
            switch (entidad)
            {
                case EstimacionPorPagar estimacion:
                    invoiceLineArguments = GetEstimateLines(
                       estimacion,
                       accountExpenseId,
                       accountAnalyticAccountId,
                       productTemplateId,
                       taxId,
                       analyticTagId,
                       quantity,
                       documentDate,
                       unitOfMeasure,
                       purchaseOrder);
                    break;
                case ComponenteAnticipo anticipo:
                    invoiceLineArguments = GetAdvanceLines(
                        anticipo,
                        accountAnalyticAccountId,
                        taxId,
                        analyticTagId,
                        quantity,
                        documentDate,
                        unitOfMeasure,
                        purchaseOrder);
                    break;
                case ConsumoPagableDto consumo:
                    invoiceLineArguments = GetConsumptionLineArgs(
                       consumo,
                       accountExpenseId,
                       accountAnalyticAccountId,
                       productTemplateId,
                       taxId,
                       analyticTagId,
                       quantity,
                       documentDate,
                       unitOfMeasure,
                       purchaseOrder);
                    break;
                // Any other entity type keeps the empty list, so the bill is sent with an empty
                // line list.
                default:
                    break;
            }

            var invoiceLineIds = new object[invoiceLineArguments.Count];

            for (int i = 0; i < invoiceLineArguments.Count; i++)
            {
                // Lines are copied into XmlRpcStruct so that they go over XML-RPC as structs.
                XmlRpcStruct invoiceLine = new XmlRpcStruct();
                foreach (var item in invoiceLineArguments[i])
                {
                    invoiceLine.Add(item.Key, item.Value);
                }

                // The triple (0, 0, values) is Odoo's one2many command for creating a new line
                // together with its parent.
                invoiceLineIds[i] = new object[] { 0, 0, invoiceLine };
            }

            absolutArgs[InvoiceLineIds] = invoiceLineIds;
            return absolutArgs;
        }
        
        /// <summary>
        /// Only a Contrato gets arguments; any other entity returns null. The bill is dated now,
        /// has one line for refundAmount, and has no purchase link or origin in the header.
        /// </summary>
        public override Dictionary<string, object> GetRefoundInvoiceArgs(
            EntidadPagable entidad,
            string paymentType,
            int accountExpenseId,
            int accountAnalyticAccountId,
            int productTemplateId,
            int taxId,
            int analyticTagId,
            decimal quantity,
            string unitOfMeasure,
            decimal refoundAmount,
            int partnerId = 0,
            PurchaseOrderDto purchaseOrder = null)
        {
            var contrato = entidad as Contrato;

            if (contrato != null)
            {
                // Today's date, converted to UTC text, is used for the bill, invoice and due dates
                // alike.
                var documentDate = OdooDateTime.ToOdooDate(System.DateTime.Now);
                var absolutArgs = new Dictionary<string, object>
                {
                    {DateField, documentDate},
                    {DateInvoiceField, documentDate},
                    {DateDueField, documentDate},
                    {TypeField, "in_invoice"},
                    {JournalIdField, GetJournalId()},
                    {CompanyIdField, CompanyId},
                    {CurrencyIdField, CurrencyId},
                    {PartnerIdField, partnerId},
                    {OpusProjectNameField, Project.Nombre},
                    {OpusEstimateField, contrato.Clave},
                    {OpusDocumentField, contrato.Clave},
                    {OpusPaymentField, paymentType}
                };

                // The line name is WarrantyRefoundProductName formatted with the contract key, and
                // the price is the refund amount.
                var refoundInvoiceLineArgs = GetInvoiceLineArgs(refoundAmount, accountExpenseId, accountAnalyticAccountId, productTemplateId,
                    string.Format(WarrantyRefoundProductName, contrato.Clave), taxId, analyticTagId, quantity, documentDate, unitOfMeasure, purchaseOrder);

                var lines = new object[1];
                XmlRpcStruct invoiceLine = new XmlRpcStruct();
                foreach (var item in refoundInvoiceLineArgs)
                {
                    invoiceLine.Add(item.Key, item.Value);
                }

                // The single refund line is wrapped in the same create command as ordinary bill
                // lines.
                lines[0] = new object[] { 0, 0, invoiceLine };
                if(lines.Length != 0)
                    absolutArgs[InvoiceLineIds] = lines;

                return absolutArgs;
            }
            return null;
        }

        /// <summary>
        /// Builds one move line. Quantity and unit price are cut to the currency's decimal digits
        /// and sent as double. The unit of measure is resolved by name, and the tag, tax and
        /// purchase line are added only when they are present.
        /// </summary>
        protected override Dictionary<string, object> GetInvoiceLineArgs(
            decimal amount,
            int accountId,
            int accountAnalyticAccountId,
            int productTemplateId,
            string displayName,
            int taxId,
            int analyticTagId,
            decimal quantity,
            string normalizedDate,
            string unitOfMeasure = "Unit(s)",
            PurchaseOrderDto purchaseOrder = null)
        {
            // Each line needs a product id, but callers pass a template id, so it is resolved
            // first.
            var productId = GetProductIdFromTemplate(productTemplateId);

            var prams = new Dictionary<string, object>
            {
                {"date", normalizedDate},
                {"journal_id", GetJournalId()},
                {"company_id", CompanyId},
                {"currency_id", CurrencyId},
                {AccountIdField, accountId},
                {NameField, displayName},
                {QuantityField, System.Convert.ToDouble(quantity.Precision(Format.CurrencyDecimalDigits))},
                {PriceUnitField, System.Convert.ToDouble(amount.Precision(Format.CurrencyDecimalDigits))},
                {UnitOfMeasureField, GetUnitOfMeasureId(unitOfMeasure)},
                {ProductIdField, productId},
                {AccountAnalyticIdField, accountAnalyticAccountId}
            };

            // Ids of 0 or less leave the tag and tax fields out of the line.
            if (analyticTagId > 0) prams[AnalyticTagIdField] = new object[] { analyticTagId };
            if (taxId > 0) prams[InvoiceLineTaxIds] = new object[] { taxId };
            // Only the first purchase order line is linked, whatever the number of lines on the
            // order.
            if (purchaseOrder != null && purchaseOrder.HasLines())
                prams["purchase_line_id"] = purchaseOrder.Lines[0];
                
            return prams;
        }
        protected override int GetProductIdFromTemplate(int productTemplateId)
        {
            return new Product(Context, Odoo, CompanyId, CurrencyId).GetProductIdFromTemplate(productTemplateId);
        }

        protected override int GetAccountExpenseId(int productId)
        {
            var productInstance = new Product(Context, Odoo, CompanyId, CurrencyId);
            return productInstance.GetAccountExpenseId(productId);
        }

        /// <summary>
        /// =ilike matches the name exactly but ignores case, so "unit(s)" finds "Unit(s)"; the
        /// first match wins, and 0 means none was found.
        /// </summary>
        protected override int GetUnitOfMeasureId(string unitOfMeasure)
        {
            var domain1 = new object[]{ "name", "=ilike", unitOfMeasure };
            var ids = Odoo.Search("uom.uom", new List<object[]> { domain1 });
            return ids.Length > 0 ? ids[0] : 0;
        }

        protected override string GetPurchaseOrderName(int purchaseOrderId)
        {
            // Id 0 means there is no linked order, so no Odoo request is made.
            if (purchaseOrderId == 0) return string.Empty;
            var purchaseOrderModelInstance = new ContratoPurchaseOrder(Context, Odoo, CompanyId, CurrencyId, Project);

            return purchaseOrderModelInstance.GetPurchaseOrderName(purchaseOrderId);
        }
    }
}
