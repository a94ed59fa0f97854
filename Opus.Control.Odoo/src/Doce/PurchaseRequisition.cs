/*
 * Purchase requisition model for Odoo 12 that supplies the Doce Product and uom.uom UnitOfMeasure
 * models to its base.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Doce
{
    class PurchaseRequisition : OdooPurchaseRequisitionModel
    {
        internal PurchaseRequisition(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project) : base(context, service, companyId, currencyId, project)
        {
        }

        /// <summary>
        /// Returns a new Product instance on each call.
        /// </summary>
        protected override OdooProductModel GetProductModel()
        {
            return new Product(Context, Odoo, CompanyId, CurrencyId);
        }

        /// <summary>
        /// Units are resolved against the uom.uom model.
        /// </summary>
        protected override OdooUnitOfMeasureModel GetUnitOfMeasureModel()
        {
            return new UnitOfMeasure(Context, Odoo, CompanyId, CurrencyId);
        }
    }
}
