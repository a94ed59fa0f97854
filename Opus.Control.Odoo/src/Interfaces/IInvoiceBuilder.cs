/*
 * Contract for turning a payable entity into the argument dictionary of an Odoo invoice, either a
 * normal bill or a refund.
 */
using System.Collections.Generic;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Odoo.Interfaces
{
    internal interface IInvoiceBuilder
    {
        Dictionary<string, object> GetInvoiceArgs(EntidadPagable entidad, PurchaseOrderDto purchaseOrder, string paymentType, int accountExpenseId,
            int accountAnalyticAccountId, int productTemplateId, int taxId, int analyticTagId, decimal quantity, string unitOfMeasure, int partnerId);

        /// <summary>
        /// Unlike GetInvoiceArgs, this also takes the refund amount and places the purchase order
        /// last, so positional calls must follow this order.
        /// </summary>
        Dictionary<string, object> GetRefoundInvoiceArgs(EntidadPagable entidad, string paymentType, int accountExpenseId, int accountAnalyticAccountId, int productTemplateId,
            int taxId, int analyticTagId, decimal quantity, string unitOfMeasure, decimal refoundAmount, int partnerId, PurchaseOrderDto purchaseOrder);
    }
}
