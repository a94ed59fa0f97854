/*
 * Creates the Odoo supplier invoice for an estimate, plus a warranty-fund refund invoice for
 * Cancelacion and Finiquito estimates. Insert first resolves every Odoo id it needs: partner,
 * product template, expense account, refund product, tax, analytic account and tag. Each of these
 * fails through AssertionConcern or an exception before anything is written. Insert then creates
 * the invoice, attaches the estimate to it and, when the contract's fund is positive, creates the
 * refund invoice from summed stored fund amounts. InsertInvoice also rewrites the invoice count
 * and status of the contract's purchase order when one exists.
 */
using JalreRex.Infraestructura.Common;
using System.Collections.Generic;
using NHibernate.Criterion;
using System.Linq;
using JalreRex.Data;
using JalreRex.Odoo;
using NHibernate;
using Opus.Control.Aplicacion.Services.EstructuraDeCostos;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    /// <summary>
    /// Sends an estimate as an Odoo supplier invoice. Settlement (Liquidacion or Finiquito)
    /// estimates also create a separate invoice that refunds the warranty fund.
    /// </summary>
    internal class OdooEstimacionInvoiceModel : OdooInvoiceModel<EstimacionPorPagar>
    {
        /// <summary>
        /// Thrown early in Insert when a Cancelacion or Finiquito estimate finds 0 for the
        /// project's FONDO DE GARANTÍA identifier.
        /// </summary>
        private const string MissingGarantiaProductIdMsg =
            "No es posible enviar la factura a Odoo:\n" +
            "El producto para devolución de fondo de garantía\n" +
            "no tiene asignada una cuenta contable.";

        internal OdooEstimacionInvoiceModel(ProjectDataContext context, OdooService odoo, int companyId, int currencyId,
            CProyecto project)
            : base(context, odoo, companyId, currencyId, project)
        {
            InvoiceBuilder = new Once.InvoiceBuilderV11(context, odoo, companyId, currencyId, project, DecimalFormat);
        }

        internal override int Insert(EstimacionPorPagar entity)
        {
            // An estimate that already carries an Odoo id has been sent before, so Insert stops
            // here rather than create a second invoice.
            AssertionConcern.AssertArgumentEquals(entity.IdOdoo, 0, ExistingInvoiceMsg);

            var partnerId = GetPartnerId(entity.Contrato.Contratista);
            AssertionConcern.AssertArgumentNotEquals(partnerId, 0, PartnerDoesNotExistsMsg);

            // Besides returning the product id, this call loads the inherited Clasificacion whose
            // name the expense-account message reads, so it has to run before that check.
            var productTemplateId = GetClassificationMappedProductTemplateId(entity.Contrato.Clasificacion);
            AssertionConcern.AssertArgumentNotEquals(productTemplateId, 0, MissingClasificationMsg);

            var accountExpenseId = GetAccountExpenseId(productTemplateId);
            AssertionConcern.AssertArgumentNotEquals(accountExpenseId, 0,
                string.Format(MissingProductAccountExpenseMsg, Clasificacion.Nombre));

            // The product for the warranty-fund refund is checked before anything is created, so a
            // missing id cannot leave the main invoice in Odoo without its refund invoice.
            var gtiaProductTemplateId = Project.IdentificadoresOdoo["FONDO DE GARANTÍA"];
            // Only the two settlement types need the refund product; for any other estimate type a
            // 0 id passes.
            if (IsSettlementOrCancelation(entity) && gtiaProductTemplateId == 0)
            {
                throw new System.InvalidOperationException(MissingGarantiaProductIdMsg);
            }

            var taxId = 0;
            // A zero percentage leaves taxId at 0 with no lookup; any other rate must be found
            // under the project's tax name.
            if (entity.Contrato.ImpuestoPorcentaje != decimal.Zero)
            {
                taxId = GetIvaTaxId(entity.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto,
                    (double) entity.Contrato.ImpuestoPorcentaje);
                AssertionConcern.AssertArgumentNotEquals(taxId, 0,
                    string.Format(TaxRateNotFoundMsg, entity.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto,
                        entity.Contrato.ImpuestoPorcentaje));
            }

            var edc = GetCuentaEdc(Project, entity.Contrato);
            var accountAnalyticAccountId = GetAccountAnalyticAccountId(Project, edc);
            var analyticAccountTagId = GetAnalyticAccountTagId(edc);

            // The main invoice and its attachment are created before the refund step, so both
            // already exist in Odoo if that step stops.
            var invoiceId = InsertInvoice(entity, productTemplateId, accountExpenseId, taxId, accountAnalyticAccountId, analyticAccountTagId, partnerId);
            InsertAttachment(entity, invoiceId);

            // The refund invoice is only created when the contract holds a positive warranty-fund
            // amount. A zero fund creates no refund invoice.
            if((entity.TipoEstimacion == TipoEstimacion.Cancelacion || entity.TipoEstimacion == TipoEstimacion.Finiquito) && entity.Contrato.MontoFondoGarantia > decimal.Zero)
            {
                // The refund invoice reuses the expense account, tax, analytic account and tag
                // resolved for the main product, and only swaps in the refund product template.
                AddFondoDeGarantiaInvoice(entity.Contrato, gtiaProductTemplateId, accountExpenseId, taxId, accountAnalyticAccountId, analyticAccountTagId, partnerId);
            }

            return invoiceId;
        }

        protected virtual void InsertAttachment(EstimacionPorPagar entity, int accountInvoiceId)
        {
            var model = new OdooAttachmentModel(Context, Odoo, CompanyId);
            model.Insert(entity, accountInvoiceId, ModelName);
        }

        protected virtual int InsertInvoice(EstimacionPorPagar estimacion, int productTemplateId, int accountExpenseId,
            int taxId, int accountAnalyticAccountId, int analyticTagId, int partnerId)
        {
            var purchaseOrderDto = GetPurchaseOrderDto(estimacion.Contrato);
            // The payment type is "estimacion", the quantity 1 and the unit "partida";
            // purchaseOrderDto may be null here.
            var args = InvoiceBuilder.GetInvoiceArgs(estimacion, purchaseOrderDto, EstimatePayment, accountExpenseId,
                accountAnalyticAccountId, productTemplateId, taxId, analyticTagId, decimal.One, "partida", partnerId);
            var invoiceId = Odoo.CreateRecord(ModelName, args);
            // Fixed-price contracts, and contracts not yet in Odoo, have no purchase order, so no
            // invoiced status is updated for them.
            if (purchaseOrderDto != null)
            {
                UpdatePurchaseOrderInvoicedStatus(purchaseOrderDto);
            }

            return invoiceId;
        }

        /// <summary>
        /// Counts the invoice lines that point at the order's lines, not distinct invoices, and
        /// marks the order invoiced whenever that count is above zero.
        /// </summary>
        protected virtual void UpdatePurchaseOrderInvoicedStatus(PurchaseOrderDto purchaseOrder)
        {
            // Lines holds the ids of the purchase.order.line records found for the order. For
            // example, an order with 3 lines billed by two invoices that each cover all 3 gives 6
            // invoice lines, so invoice_count becomes 6.
            var criteria = new object[] {"purchase_line_id", "in", purchaseOrder.Lines};
            var invoiceLines = Odoo.SearchRead("account.invoice.line", new List<object[]> {criteria},
                new[] {"invoice_id"});

            var invoiceCount = invoiceLines.Count;
            // invoice_status is "no" only when no invoice line matches; any match sets "invoiced",
            // whatever the amounts.
            Odoo.Update("purchase.order", purchaseOrder.Id, new Dictionary<string, object>
            {
                {"invoice_count", invoiceCount},
                {"invoice_status", invoiceCount == 0 ? "no" : "invoiced"}
            });
        }

        protected void AddFondoDeGarantiaInvoice(Contrato contrato, int productTemplateId, int accountExpenseId,
            int taxId, int accountAnalyticAccountId, int analyticAccountTagId, int partnerId)
        {
            decimal totalFondoDeGarantia;
            // The refunded amount is this sum over the contract's stored estimates, not the
            // MontoFondoGarantia that gated the call in Insert. Estimates still in Nueva are left
            // out.
            using (var session = Context.SessionProvider.OpenSession())
            {
                // Adds up the warranty-fund amounts of this contract's estimates that have moved
                // past the Creado state. When no such estimates exist, the sum is 0.
                totalFondoDeGarantia = session.QueryOver<EstimacionPorPagar>()
                    .Where(ep => ep.Contrato == contrato && ep.EstadoDeEstimacionFlujo != EstadoDeEstimacionFlujo.Nueva)
                    .SelectList(list => list.SelectSum(ep => ep.MontoFondoGarantia))
                    .SingleOrDefault<decimal>();
            }

            var purchaseOrderDto = GetPurchaseOrderDto(contrato);
            // The refund uses payment type "contrato" and the summed total; purchaseOrderDto is
            // null for fixed-price contracts and for contracts not yet in Odoo.
            var fondoDeGarantiaInvoiceArgs = InvoiceBuilder.GetRefoundInvoiceArgs(contrato, ContractPayment,
                accountExpenseId, accountAnalyticAccountId, productTemplateId, taxId, analyticAccountTagId, decimal.One,
                "partida", totalFondoDeGarantia, partnerId, purchaseOrderDto);

            AssertionConcern.AssertArgumentNotNull(fondoDeGarantiaInvoiceArgs,
                "No fue posible generar la factura para devolución de fondo de garantía.");

            // The refund invoice id is neither returned nor stored; Insert returns only the main
            // invoice id.
            Odoo.CreateRecord(ModelName, fondoDeGarantiaInvoiceArgs);
        }

        /// <summary>
        /// Matches the same two types that Insert tests again inline before adding the refund
        /// invoice.
        /// </summary>
        private bool IsSettlementOrCancelation(EstimacionPorPagar estimacion)
        {
            return estimacion.TipoEstimacion == TipoEstimacion.Cancelacion ||
                   estimacion.TipoEstimacion == TipoEstimacion.Finiquito;
        }
    }
}
