/*
 * Reads the stock moves of a picking back from Odoo and reshapes each one for the Opus side. The
 * product variant is replaced by its product template id, and the move's unit price is replaced by
 * the template's standard price. GetState drives this per record, calling GetProductTemplateId and
 * GetProductTemplateStandardPrice, which create their own product model or query product.template
 * directly.
 */
using JalreRex.Infraestructura.Common;
using System;
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Bodega;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    internal class OdooStockMoveModel : OdooModel<MovimientoDeBodega>
    {
        /// <summary>
        /// The message is formatted with the product.product id whose template could not be
        /// resolved.
        /// </summary>
        protected const string ProductTemplateNotFoundMsg = "No se encontró el product.template asociado al producto: product.product.Id ({0}).";

        internal OdooStockMoveModel(ProjectDataContext context, OdooService odoo, int companyId, int currencyId) : base(context, odoo, companyId, currencyId)
        {
        }

        protected override string ModelName => "stock.move";

        protected virtual string PickingIdField => "picking_id";

        protected virtual string ProductIdField => "product_id";

        protected virtual string OrderedQtyField => "ordered_qty";

        protected virtual string ProductQtyField => "product_qty";

        protected virtual string ProductUomQtyField => "product_uom_qty";

        protected virtual string PriceUnitField => "price_unit";

        protected virtual string StateField => "state";

        protected virtual string ProductTemplateIdField => "product_template_id";

        /// <summary>
        /// Returns one dictionary for each move whose picking_id equals id, or an empty list when
        /// there are none. Every read field is copied as-is, except product_id, which becomes
        /// product_template_id, and price_unit, which takes the template's standard price.
        /// </summary>
        internal override List<Dictionary<object, object>> GetState(int id)
        {
            var conditions = new List<object[]>();

            conditions.Add(new object[] { this.PickingIdField, "=", id });

            // Only these six fields are requested, so each record holds at most these keys.
            var dataList = Odoo.SearchRead(ModelName, conditions, new string[] { this.ProductIdField, this.OrderedQtyField, this.ProductQtyField, this.ProductUomQtyField, this.PriceUnitField, this.StateField });

            var resultList = new List<Dictionary<object, object>>();
            var standardPrice = 0M;

            if (dataList != null && dataList.Count > 0)
            {
                foreach (var data in dataList)
                {
                    var values = new Dictionary<object, object>();
                    object priceUnit = null;

                    foreach (var element in data)
                    {
                        var key = element.Key.ToString();

                        if (key.Equals(ProductIdField))
                        {
                            // product_id is a many2one read as an array of id and name; element 0
                            // is the variant id.
                            var productId = (int)(((object[])element.Value)[0]);
                            var productTemplateId = GetProductTemplateId(productId);
                            // A product whose template resolves to 0 stops processing with the
                            // not-found message.
                            AssertionConcern.AssertArgumentNotEquals(productTemplateId, 0, String.Format(ProductTemplateNotFoundMsg, productId));

                            // Al mismo tiempo se recupera el precio unitario del producto (Precio estándar).
                            standardPrice = GetProductTemplateStandardPrice(productTemplateId);
                            values[ProductTemplateIdField] = productTemplateId;
                        }
                        else if (key.Equals(PriceUnitField))
                        {
                            // Only the key name is remembered here. The price is written after the
                            // field loop, so it uses the standard price found for this record
                            // whichever order the fields arrive in.
                            priceUnit = key;
                        }
                        else
                        {
                            values[element.Key] = element.Value;
                        }
                    }

                    // Records that do not carry price_unit get no price entry.
                    if (priceUnit != null)
                    {
                        values[priceUnit] = standardPrice;
                    }

                    resultList.Add(values);
                }
            }

            return resultList;
        }

        protected virtual int GetProductTemplateId(int productId)
        {
            var model = new OdooProductModel(Context, Odoo, CompanyId, CurrencyId);
            return model.GetProductTemplateIdFromProduct(productId);
        }

        /// <summary>
        /// Returns the first positive standard_price among the matching product.template records.
        /// It returns 0 when there is no record, the value is zero, or the value cannot be parsed.
        /// </summary>
        protected virtual decimal GetProductTemplateStandardPrice(int productTemplateId)
        {
            var conditions = new List<object[]>();

            conditions.Add(new object[] { "id", "=", productTemplateId });

            var dataList = Odoo.SearchRead("product.template", conditions, new string[] { "standard_price" });

            var standardPrice = 0M;

            if (dataList != null && dataList.Count > 0)
            {
                foreach (var data in dataList)
                {
                    foreach (var element in data)
                    {
                        if (element.Key.ToString() == "standard_price")
                        {
                            // TryParse leaves standardPrice at 0 when the text is not a valid
                            // decimal.
                            decimal.TryParse(element.Value.ToString(), out standardPrice);
                            break;
                        }
                    }

                    // A positive price ends the search; a zero keeps looking at further records.
                    if (standardPrice > 0M)
                    {
                        break;
                    }
                }
            }

            return standardPrice;
        }
    }
}
