/*
 * Provides the shared base for sending Opus entities to Odoo as "account.invoice" records. It
 * supplies the user messages, the payment-type strings passed to invoice builders, and helpers
 * that resolve the expense account, partner, product template and purchase-order lines. Subclasses
 * assign InvoiceBuilder and call these helpers from their Insert. Resolving the product template
 * also records the loaded classification in a property for later messages.
 */
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    internal class OdooInvoiceModel<T> : OdooModel<T> where T : Entity
    {
        protected const string MissingProductAccountExpenseMsg =
            "No es posible enviar la factura a Odoo:\nEl producto [{0}] no tiene asignada una cuenta contable.";

        protected const string MissingClasificationMsg =
            "No es posible enviar la factura a Odoo:\nEl contrato no tiene asignada una clasificación.";

        protected const string ExistingInvoiceMsg = "La estimación ya fue enviada a Odoo.";

        protected const string PartnerDoesNotExistsMsg = "El contratista no se ha registrado en Odoo.";

        /// <summary>
        /// These strings identify the payment kind handed to the invoice builder; the consumption
        /// model passes ConsumptionPayment.
        /// </summary>
        protected const string AdvancePayment = "anticipo";
        protected const string EstimatePayment = "estimacion";
        protected const string ConsumptionPayment = "consumo";
        protected const string ContractPayment = "contrato";

        internal OdooInvoiceModel(ProjectDataContext context, OdooService odoo, int companyId, int currencyId,
            CProyecto project)
            : base(context, odoo, companyId, currencyId)
        {
            Project = project;
        }

        /// <summary>
        /// Left unset by this constructor; each subclass must assign it before building invoices.
        /// </summary>
        protected IInvoiceBuilder InvoiceBuilder { get; set; }

        protected override string ModelName => "account.invoice";

        protected CProyecto Project { get; }
        /// <summary>
        /// Holds the classification last loaded by GetClassificationMappedProductTemplateId, and is
        /// null when the id was not found.
        /// </summary>
        protected Clasificacion Clasificacion { get; set; }


        protected int GetAccountExpenseId(int productId)
        {
            var productModel = new OdooProductModel(Context, Odoo, CompanyId, CurrencyId);
            return productModel.GetAccountExpenseId(productId);
        }

        /// <summary>
        /// Delegates to the partner model's Insert, whose return value is used as the partner id.
        /// </summary>
        protected virtual int GetPartnerId(Contratista contratista)
        {
            var partnerModel = new OdooPartnerModel(Context, Odoo, CompanyId, CurrencyId, Project);
            return partnerModel.Insert(contratista);
        }

        /// <summary>
        /// Returns 0 when no classification has this id. If the classification has no Odoo id, a
        /// product is created in Odoo and its id is saved.
        /// </summary>
        protected virtual int GetClassificationMappedProductTemplateId(int clasificacionId)
        {
            using (var session = Context.SessionProvider.OpenSession())
            {
                Clasificacion = session.Get<Clasificacion>(clasificacionId);
                if (Clasificacion != null)
                {
                    if (Clasificacion.IdOdoo == 0)
                    {
                        var productModel = new OdooProductModel(Context, Odoo, CompanyId, CurrencyId);
                        Clasificacion.IdOdoo = productModel.InsertClassficationProduct(Clasificacion);
                        // The session is flushed here, so the new IdOdoo is stored before it is
                        // disposed.
                        session.Save(Clasificacion);
                        session.Flush();
                    }

                    return Clasificacion.IdOdoo;
                }
            }

            return 0;
        }

        protected PurchaseOrderDto GetPurchaseOrderDto(Contrato contrato)
        {
            // Fixed-amount contracts and contracts without an Odoo order yield null, so no order
            // lines are looked up.
            if (contrato.TipoContrato == TipoContrato.MontoFijo || contrato.IdOdoo == 0)
            {
                return null;
            }

            // This finds the ids of all purchase order lines that belong to the contract's Odoo
            // order.
            var criteria = new List<object[]> {new object[] {"order_id", "=", contrato.IdOdoo}};
            var lines = Odoo.Search("purchase.order.line", criteria);

            return new PurchaseOrderDto(contrato.IdOdoo, lines);
        }
    }
}
