/*
 * Change-order purchase-order model for Odoo 12 that swaps in PurchaseOrderBuilderV12 and the
 * uom.uom unit model.
 */
namespace Opus.Control.Odoo.Doce
{
    using Catorce;
    using JalreRex.Data;
    using JalreRex.Odoo;
    using Opus.Control.Domain.Proyecto;
    using Opus.Control.Odoo.Model;

    class OrdenDeCambioPurchaseOrder : OdooOrdenDeCambioPurchaseOrderModel
    {
        public OrdenDeCambioPurchaseOrder(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project) : base(context, service, companyId, currencyId, project)
        {
            // Set after the base constructor, so this builder replaces the inherited one. It
            // shares the model's DecimalFormat.
            PurchaseOrderBuilder = new PurchaseOrderBuilderV12(context, service, companyId, currencyId, project, DecimalFormat);
        }

        /// <summary>
        /// Returns a new unit model on each call.
        /// </summary>
        protected override OdooUnitOfMeasureModel GetUnitOfMeasureModel()
        {
            return new Doce.UnitOfMeasure(Context, Odoo, CompanyId, CurrencyId);
        }
    }
}
