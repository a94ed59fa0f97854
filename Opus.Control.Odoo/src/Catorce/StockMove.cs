/*
 * Carries Trece.StockMove behaviour unchanged; unlike the other models here, its constructor takes
 * no project.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratos;

namespace Opus.Control.Odoo.Catorce
{
    class StockMove : Trece.StockMove
    {
        internal StockMove(ProjectDataContext context, OdooService odoo, int companyId, int currencyId) : base(context, odoo, companyId, currencyId)
        {
        }
    }
}
