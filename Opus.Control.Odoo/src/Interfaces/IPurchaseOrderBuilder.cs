/*
 * Describes a builder that exposes the Odoo field names and state strings callers use for purchase
 * orders. It also offers methods that assemble an order's argument dictionary and a single line's
 * dictionary.
 */
using System;
using System.Collections.Generic;
using Opus.Control.Domain.Contratos;

namespace Opus.Control.Odoo.Interfaces
{
    public interface IPurchaseOrderBuilder
    {
        string OpusContractField { get; }
        string OpusProjectNameField { get; } 
        string OpusContractTypeField { get; }
        string OpusStateField { get; } 
        string OpusAdvanceAmountField { get; }
        string OpusAdvancePercentField { get; }
        string OpusAdvanceCodeField { get; }
        string OpusAdvanceProductField { get; }
        string OdooContractStateToValidate { get; }
        string OdooContractStateInProgress { get; }
        string OdooContractStateTerminated { get; }
        string OdooContractStateCancelled { get; }
        string OdooLineStateDraft { get; }

        /// <summary>
        /// Unlike BuildPurchaseOrderLine, this takes the whole entity and a picking type id instead
        /// of a date, description and price.
        /// </summary>
        Dictionary<string, object> GetPurchaseOrderArgs(IPurchaseOrder entity, int pickingTypeId, int accountAnalyticAccountId, int productTemplateId, decimal quantity, string unitOfMeasure, int accountAnalyticTagId, int taxId);
        Dictionary<string, object> BuildPurchaseOrderLine(DateTime date, int accountAnalyticAccountId, int productTemplateId, string productDescription, decimal quantity, decimal productPrice, string unitOfMeasure, int accountAnalyticTagId, int taxId);
    }
}
