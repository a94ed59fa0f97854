/*
 * Reads the stock moves of one picking from Odoo 12 and turns each XML-RPC struct into a
 * dictionary keyed by the base class's field names.
 */
using System.Collections.Generic;
using CookComputing.XmlRpc;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Doce
{
    class StockMove : OdooStockMoveModel
    {
        internal StockMove(ProjectDataContext context, OdooService odoo, int companyId, int currencyId) : base(context, odoo, companyId, currencyId)
        {
        }

        internal override List<Dictionary<object, object>> GetState(int id)
        {
            // Calls the server method get_stock_moves_for_picking on ModelName, with picking_id
            // passed as a keyword argument.
            var moves = Odoo.Execute(ModelName, "get_stock_moves_for_picking",
                new Dictionary<string, object>() { { "picking_id", id } });
            var res = new List<Dictionary<object, object>>();
            // Any result that is not an array gives an empty list.
            if (moves is object[] values)
            {
                // Each element is cast to XmlRpcStruct, so a non-struct element throws
                // InvalidCastException.
                foreach (XmlRpcStruct move in values)
                {
                    // The product_id value is stored under ProductTemplateIdField. The raw move id
                    // is kept under "id".
                    res.Add(new Dictionary<object, object>()
                    {
                        {OrderedQtyField, move["ordered_qty"]},
                        {ProductTemplateIdField, move["product_id"]},
                        {PriceUnitField, move["price_unit"]},
                        {ProductQtyField, move["product_qty"]},
                        {"id", move["id"] },
                    });
                }
            }
            return res;
        }


        /// <summary>
        /// Converts a product id to its template id through the Doce Product model.
        /// </summary>
        protected override int GetProductTemplateId(int productId)
        {
            return new Product(Context, Odoo, CompanyId, CurrencyId).GetProductTemplateIdFromProduct(productId);
        }
    }
}
