/*
 * Builds invoice line arguments in the Odoo 16 shape. Line analytics go into an
 * analytic_distribution mapping instead of a single account field. Amounts and quantities are cut
 * to the currency's decimal digits and sent as doubles, because XML-RPC carries no decimal type.
 * Tax and purchase-order line links are added only when given.
 */
using System;
using System.Collections.Generic;
using CookComputing.XmlRpc;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Catorce;
using Opus.Control.Odoo.Interfaces;


namespace Opus.Control.Odoo.Dieciseis
{
    internal class InvoiceBuilderV16 : InvoiceBuilderV14
    {
        public InvoiceBuilderV16(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project, ICultureFormat format) : 
            base(context, odoo, companyId, currencyId, project, format)
        { }

        /// <summary>
        /// Called by the inherited invoice argument builders for each line.
        /// </summary>
        protected override Dictionary<string, object> GetInvoiceLineArgs(decimal amount, int accountId, int accountAnalyticAccountId, int productTemplateId, string displayName,
            int taxId, int analyticTagId, decimal quantity, string normalizedDate, string unitOfMeasure, PurchaseOrderDto purchaseOrder)
        {
            var productId = GetProductIdFromTemplate(productTemplateId);
            var args = new Dictionary<string, object>
            {
                [AccountIdField] = accountId,
                [NameField] = displayName,
                [PriceUnitField] = Convert.ToDouble(amount.Precision(Format.CurrencyDecimalDigits)),
                [QuantityField] = Convert.ToDouble(quantity.Precision(Format.CurrencyDecimalDigits)),
                [ProductIdField] = productId,
                [UnitOfMeasureField] = GetUnitOfMeasureId(unitOfMeasure),
                [LineDisplayNameField] = displayName
            };

            // The mapping is keyed by the analytic account id as text, with a percentage as its
            // value. For example, account 42 gives {"42": 100.0}, which puts the whole line on one
            // account.
            var analyticDistribution = new XmlRpcStruct();
            analyticDistribution.Add(accountAnalyticAccountId.ToString(), Convert.ToDouble(100));

            args["analytic_distribution"] = analyticDistribution;

            // A tax id of 0 or less leaves the line without taxes, which is how callers signal an
            // untaxed contract.
            if (taxId > 0)
            {
                args[InvoiceLineTaxIds] = new object[] { taxId };
            }

            if (purchaseOrder != null)
            {
                // Only the first line of the purchase order is linked. Callers build single-line
                // orders, so this one line carries the whole amount.
                args[PurchaseLineIdField] = purchaseOrder.Lines[0];
            }

            return args;
        }

    }
}
