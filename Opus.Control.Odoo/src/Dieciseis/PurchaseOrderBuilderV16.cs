/*
 * Builds the field map for one purchase-order line by overriding GetDetailArgs of
 * Trece.PurchaseOrderBuilderV13; the constructor only forwards its arguments. Inherited helpers
 * resolve the unit-of-measure id and turn the template id into a product id. The entity's date
 * fills both the line date and the planned date. The line is tied to the analytic account through
 * an analytic_distribution map, and the tax is then added by AddTax.
 */
using System.Collections.Generic;
using CookComputing.XmlRpc;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Odoo.Dieciseis
{
    class PurchaseOrderBuilderV16 : Trece.PurchaseOrderBuilderV13
    {
        public PurchaseOrderBuilderV16(ProjectDataContext aContext, OdooService odooService, int aCompanyId, int aCurrencyId, CProyecto aProject, ICultureFormat aFormat) 
            : base(aContext, odooService, aCompanyId, aCurrencyId, aProject, aFormat)
        {
        }

        protected override Dictionary<string, object> GetDetailArgs(IPurchaseOrder entity, int accountAnalyticAccountId, 
            int productTemplateId, string productDescription, decimal quantity, decimal productPrice, string unitOfMeasure, 
            int accountAnalyticTagId, int taxId)
        {
            var unitOfMeasureId = GetUnitOfMeasureId(unitOfMeasure);
            // One converted date is used for both the order date and the planned date of the line,
            // so the two always match.
            var lineDate = OdooDateTime.ToOdooDate(entity.Fecha);
            var productId = GetProductIdFromTemplate(productTemplateId);
            // Decimals are cast to double because XML-RPC has no decimal type; the quantity goes
            // through Precision with MatrixDecimalDigits in both quantity fields, but the price is
            // rounded to CurrencyDecimalDigits only in the Opus copy and sent as is in
            // LinePriceUnitField.
            var detail = new Dictionary<string, object>
                         {
                             {LineDateField, lineDate},
                             {LineDatePlannedField, lineDate},
                             {LineProductIdField, productId},
                             {LineProductQtyField, (double) quantity.Precision(Format.MatrixDecimalDigits)},
                             {LineNameField, productDescription},
                             {LinePriceUnitField, (double) productPrice},
                             {LineProductUomField, unitOfMeasureId},
                             {LineStateField, OdooLineStateDraft},
                             {LineProductQtyOpusField, (double) quantity.Precision(Format.MatrixDecimalDigits)},
                             {LinePriceUnitOpusField, (double) productPrice.Precision(Format.CurrencyDecimalDigits)}
                         };
                                          
            //asociación
            var aa = new XmlRpcStruct();
            // The distribution maps the account id as a string to a percentage, so account 42
            // gives {"42": 100.0}, putting the whole line on that one account.
            aa.Add(accountAnalyticAccountId.ToString(), (double) 100);
            detail["analytic_distribution"] = aa;

            //Impuesto 
            AddTax(detail, taxId);

            // The map is returned after AddTax has had the chance to add the tax entry to it.
            return detail;
        }
    }
}
