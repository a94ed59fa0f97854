/*
 * Creates an Odoo "account.invoice" record for a consumption quantity whose parent entity is a
 * Consumo. Insert takes the product template, partner, expense account, optional tax, analytic
 * account and tag from the Consumo's contract, asserting that each required id was found. It then
 * computes the line amount, passes everything to the V11 invoice builder and creates the record.
 * If the parent is not a Consumo, nothing is sent and 0 is returned.
 */
using JalreRex.Infraestructura.Common;
using JalreRex.Commons.Rounding;
using JalreRex.Commons;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using NHibernate;
using Opus.Control.Aplicacion.Services.EstructuraDeCostos;
using Opus.Control.Domain.Consumos;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    internal class OdooConsumoInvoiceModel : OdooInvoiceModel<CantidadesDeConsumo>
    {
        internal OdooConsumoInvoiceModel(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
            : base(context, odoo, companyId, currencyId, project)
        {
            // The base constructor only stores the project, so this line supplies the builder that
            // Insert depends on.
            InvoiceBuilder = new Once.InvoiceBuilderV11(context, odoo, companyId, currencyId, project, DecimalFormat);
        }

        internal override int Insert(CantidadesDeConsumo entity)
        {
            int id = 0;
            // The `as` cast yields null for any other parent type, which skips every Odoo call and
            // leaves id at 0.
            var consumo = entity.EntidadPadre as Consumo;
            if (consumo != null)
            {
                // Besides returning the id, this call sets the Clasificacion property, which the
                // expense-account message below reads, so it must run first.
                var productTemplateId = GetClassificationMappedProductTemplateId(consumo.Contrato.Clasificacion);
                AssertionConcern.AssertArgumentNotEquals(productTemplateId, 0, MissingClasificationMsg);

                var partnerId = GetPartnerId(consumo.Contrato.Contratista);
                AssertionConcern.AssertArgumentNotEquals(partnerId, 0, PartnerDoesNotExistsMsg);

                var accountExpenseId = GetAccountExpenseId(productTemplateId);
                AssertionConcern.AssertArgumentNotEquals(accountExpenseId, 0,
                    string.Format(MissingProductAccountExpenseMsg, Clasificacion.Nombre));

                var taxId = 0;

                // The tax lookup only runs for a non-zero percentage; otherwise taxId stays 0 when
                // it is handed to the builder.
                if (consumo.Contrato.ImpuestoPorcentaje != decimal.Zero)
                {
                    taxId = GetIvaTaxId(consumo.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto,
                        (double) consumo.Contrato.ImpuestoPorcentaje);
                    AssertionConcern.AssertArgumentNotEquals(taxId, 0,
                        string.Format(TaxRateNotFoundMsg,
                            consumo.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto,
                            consumo.Contrato.ImpuestoPorcentaje));
                }

                var edc = GetCuentaEdc(Project, consumo.Contrato);
                var accountAnalyticAccountId = GetAccountAnalyticAccountId(Project, edc);
                var analyticAccountTagId = GetAnalyticAccountTagId(edc);

                // Each factor is reduced to its own precision before multiplying. For example,
                // with two digits for both, quantity 1.234 becomes 1.23, and at price 10.00 the
                // amount is 12.30.
                var amountTotal = entity.Cantidad.Precision(DecimalFormat.MatrixDecimalDigits) *
                                  entity.Precio.Precision(DecimalFormat.CurrencyDecimalDigits);
                var consumoPagable = new ConsumoPagableDto(consumo, entity.Clave, entity.Fecha, amountTotal);
                // This is null for fixed-amount contracts and for contracts that have no Odoo id
                // yet.
                var purchaseOrderDto = GetPurchaseOrderDto(consumo.Contrato);
                var args = InvoiceBuilder.GetInvoiceArgs(consumoPagable, purchaseOrderDto, ConsumptionPayment,
                    accountExpenseId, accountAnalyticAccountId, productTemplateId, taxId,
                    analyticAccountTagId, decimal.One, "partida", partnerId);
                id = Odoo.CreateRecord(ModelName, args);
            }
            return id;
        }
    }
}
