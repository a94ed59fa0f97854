/*
 * Stock picking for requisitions that supplies the Doce Product and UnitOfMeasure models to its
 * base. OdooModel here aliases a namespace, not a class.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using OdooModel = Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Doce
{
    internal class RequisicionStockPicking : OdooModel.OdooRequisicionStockPickingModel
    {
        internal RequisicionStockPicking(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId, project)
        {
        }

        /// <summary>
        /// Returns a new Product instance for each call.
        /// </summary>
        protected override OdooModel.OdooProductModel GetProductModel()
        {
            return new Product(Context, Odoo, CompanyId, CurrencyId);
        }

        /// <summary>
        /// Returns a new unit model, on uom.uom, for each call.
        /// </summary>
        protected override OdooModel.OdooUnitOfMeasureModel GetUnitOfMeasureModel()
        {
            return new UnitOfMeasure(Context, Odoo, CompanyId, CurrencyId);
        }
    }
}
