/*
 * Stock move that keeps the Doce behaviour but asks this namespace's Product model for a product's
 * template id.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Odoo.Trece
{
    internal class StockMove : Doce.StockMove
    {
        internal StockMove(ProjectDataContext context, OdooService odoo, int companyId, int currencyId) : base(context, odoo, companyId, currencyId)
        { }

        /// <summary>
        /// A new Product model is built on each call, so every lookup goes to Odoo.
        /// </summary>
        protected override int GetProductTemplateId(int productId)
        {
            return new Product(Context, Odoo, CompanyId, CurrencyId).GetProductTemplateIdFromProduct(productId);
        }
    }
}
