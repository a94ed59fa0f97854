/*
 * Stock picking for requisitions that keeps the Doce behaviour but writes the project name to
 * "opus_project_name" and resolves products through this namespace's Product model.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Model;
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Odoo.Trece
{
    internal class RequisicionStockPicking : Doce.RequisicionStockPicking
    {
        internal RequisicionStockPicking(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId, project)
        {}

        protected override string StockPickingOpusProjectNameField => "opus_project_name";

        protected override OdooProductModel GetProductModel()
        {
            return new Product(Context, Odoo, CompanyId, CurrencyId);
        }
    }
}
