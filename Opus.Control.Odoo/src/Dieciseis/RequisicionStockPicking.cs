/*
 * Adapts Catorce.RequisicionStockPicking in two ways. The move lines of a picking are sent under a
 * different field name, and the analytic account id comes from EdcAccountAnalyticAccount.Insert,
 * as in PurchaseRequisition of this namespace.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;

// ReSharper disable once CheckNamespace
namespace Opus.Control.Odoo.Dieciseis
{
    internal class RequisicionStockPicking : Catorce.RequisicionStockPicking
    {
        internal RequisicionStockPicking(ProjectDataContext context, OdooService odoo, int companyId, int currencyId,
            CProyecto project)
            : base(context, odoo, companyId, currencyId, project)
        {
        }

        protected override string StockPickingMoveLinesField
        {
            // The base class writes the picking's moves under this field name, so the name must
            // match the field the Odoo server expects.
            get { return "move_ids"; }
        }

        protected override int GetAccountAnalyticAccountId(CProyecto project, CuentaEDC edc)
        {
            // Each call inserts through a fresh EdcAccountAnalyticAccount and returns the id it
            // gives back.
            return new EdcAccountAnalyticAccount(Context, Odoo, CompanyId, CurrencyId, project).Insert(edc);
        }
    }
}
