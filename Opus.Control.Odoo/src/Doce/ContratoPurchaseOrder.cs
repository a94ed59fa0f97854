/*
 * Binds the contract purchase-order model to its collaborators in this namespace.
 * PurchaseOrderBuilderV12 builds the orders. The three factory overrides give the base class fresh
 * unit-of-measure, product and OrdenDeCambio purchase-order models built from this instance's
 * context, Odoo service, company and currency.
 */
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Model;
using JalreRex.Data;
using JalreRex.Odoo;

namespace Opus.Control.Odoo.Doce
{
    class ContratoPurchaseOrder : OdooContratoPurchaseOrderModel
    {
        internal ContratoPurchaseOrder(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId, project)
        {
            PurchaseOrderBuilder = new PurchaseOrderBuilderV12(context, odoo, companyId, currencyId, project, DecimalFormat);
        }

        protected override OdooUnitOfMeasureModel GetUnitOfMeasureModel()
        {
            return new UnitOfMeasure(Context, Odoo, CompanyId, CurrencyId);
        }

        protected override OdooProductModel GetProductModel()
        {
            return new Product(Context, Odoo, CompanyId, CurrencyId);
        }

        protected override OdooOrdenDeCambioPurchaseOrderModel BuildOrdenDeCambioPurchaseOrder()
        {
            // Unlike the other two factories, this one also passes Project on.
            return new OrdenDeCambioPurchaseOrder(Context, Odoo, CompanyId, CurrencyId, Project);
        }


    }
}
