/*
 * Adapts the V11 invoice builder by overriding its lookups. Product ids, expense accounts and
 * purchase-order names come from the Product and ContratoPurchaseOrder models of this namespace,
 * built anew on each call. Units of measure are searched directly in the uom.uom Odoo model by
 * name.
 */
using System.Collections.Generic;
using JalreRex.Commons.Localization;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Model;
using Opus.Control.Odoo.Once;

namespace Opus.Control.Odoo.Doce
{
    class InvoiceBuilderV12 : InvoiceBuilderV11
    {
        public InvoiceBuilderV12(ProjectDataContext context, OdooService odoo, int companyId, int currencyId,
            CProyecto project, ICultureFormat format) : base(context, odoo, companyId, currencyId, project, format)
        {
        }

        protected override int GetAccountExpenseId(int productId)
        {
            Product modelAux = new Product(Context, Odoo, CompanyId, CurrencyId);
            return modelAux.GetAccountExpenseId(productId);
        }

        protected override int GetProductIdFromTemplate(int productTemplateId)
        {
            return new Product(Context, Odoo, CompanyId, CurrencyId).GetProductIdFromTemplate(productTemplateId);
        }

        protected override int GetUnitOfMeasureId(string unitOfMeasure)
        {
            // =ilike compares the whole name case-insensitively, so "kg" finds "KG" but not "kgs";
            // the first hit is returned and 0 means no unit matched.
            object[] criteria = new object[] { "name", "=ilike", unitOfMeasure };
            int[] uomIds = Odoo.Search("uom.uom", new List<object[]> { criteria});
            return uomIds.Length == 0 ? 0 : uomIds[0];
        }

        protected override string GetPurchaseOrderName(int purchaseOrderId)
        {
            // A full purchase-order model is built only to read the order name for the given id.
            ContratoPurchaseOrder contratoPurchaseOrder = new ContratoPurchaseOrder(Context, Odoo, CompanyId, CurrencyId, Project);
            return contratoPurchaseOrder.GetPurchaseOrderName(purchaseOrderId);
        }
    }
}
