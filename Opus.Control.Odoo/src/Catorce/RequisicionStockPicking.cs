/*
 * Reuses the Trece requisition stock picking, changing only the field name under which each stock
 * move's expected date is sent, which is now "date_deadline".
 */
using CookComputing.XmlRpc;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Trece;

namespace Opus.Control.Odoo.Catorce
{
    class RequisicionStockPicking : Trece.RequisicionStockPicking
    {
        protected override string StockMoveDateExpectedField => "date_deadline";

        internal RequisicionStockPicking(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId, project)
        {
        }
    }
}
