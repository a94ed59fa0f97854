/*
 * Creates an Odoo supplier invoice for one consumption quantity. This only happens when the
 * quantity's parent is a Consumo; any other parent yields 0 and no record. Partner, product,
 * expense account and tax are resolved from the consumption's contract. The analytic account comes
 * from the EDC that the inherited lookup assigns to the consumption.
 */
using JalreRex.Infraestructura.Common;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Catorce;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Domain.Consumos;


namespace Opus.Control.Odoo.Dieciseis
{
    internal class ConsumoInvoice : Catorce.ConsumoInvoice
    {
        internal ConsumoInvoice(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
            : base(context, odoo, companyId, currencyId, project) 
        {
            InvoiceBuilder = new InvoiceBuilderV16(context, odoo, companyId, currencyId, project, DecimalFormat);
        }

        internal override int Insert(CantidadesDeConsumo entity)
        {
            var id = 0;
            // Quantities whose parent is not a Consumo fall through and return 0.
            if (entity.EntidadPadre is Consumo consumo)
            {
                var productTemplateId = GetClassificationMappedProductTemplateId(consumo.Contrato.Clasificacion);
                AssertionConcern.AssertArgumentNotEquals(productTemplateId, 0, MissingClasificationMsg);

                var partnerId = GetPartnerId(consumo.Contrato.Contratista);
                AssertionConcern.AssertArgumentNotEquals(partnerId, 0, PartnerDoesNotExistsMsg);

                //Debit Account
                var accountExpenseId = GetAccountExpenseId(productTemplateId);
                AssertionConcern.AssertArgumentNotEquals(accountExpenseId, 0, MissingProductAccountExpenseMsg);

                var tax = 0;
                if (consumo.Contrato.ImpuestoPorcentaje != 0)
                {
                    tax = GetIvaTaxId(consumo.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto, (double)consumo.Contrato.ImpuestoPorcentaje);
                    AssertionConcern.AssertArgumentNotEquals(tax, 0, string.Format(TaxRateNotFoundMsg, consumo.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto, consumo.Contrato.ImpuestoPorcentaje));
                }

                var cuentaEdc = GetCuentaEdc(Project, consumo);
                // Always find-or-create through EdcAccountAnalyticAccount. Unlike the advance
                // flow, it does not first check a stored id on the EDC.
                var debit = GetAccountAnalyticAccountId(Project, cuentaEdc);
                // Each factor is cut to its own decimal setting before multiplying, for example
                // quantity 3 at price 150 gives 450. The line is sent with quantity 1, so this
                // product becomes the unit price.
                var linePrice = entity.Cantidad.Precision(DecimalFormat.MatrixDecimalDigits) * entity.Precio.Precision(DecimalFormat.CurrencyDecimalDigits);

                var value = new ConsumoPagableDto(consumo, entity.Clave, entity.Fecha, linePrice);
                var purchaseOrder = GetPurchaseOrderDto(consumo.Contrato);
                // Consumption is always billed as "in_invoice". Negative prices are not turned
                // into refunds here.
                var item = InvoiceBuilder.GetInvoiceArgs(value, purchaseOrder, ConsumptionPayment, accountExpenseId, debit,
                    productTemplateId, tax, 0, 1, "partida", partnerId, "in_invoice");

                id = Odoo.CreateRecord(ModelName, item);
            }

            return id;
        }

        protected override int GetAccountAnalyticAccountId(CProyecto project, CuentaEDC edc)
        {
            return new EdcAccountAnalyticAccount(Context, Odoo, CompanyId, CurrencyId, project).Insert(edc);
        }

    }
}
