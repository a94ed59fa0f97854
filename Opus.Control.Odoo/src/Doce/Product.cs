/*
 * Product model whose unit lookups go through the uom.uom unit model.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Model;
using Opus.Control.Domain.Recursos;


namespace Opus.Control.Odoo.Doce
{
    class Product : OdooProductModel
    {
        internal Product(ProjectDataContext context, OdooService service, int companyId, int currencyId) : base(context, service, companyId, currencyId)
        {
        }

        /// <summary>
        /// The unit name is sent through UnitOfMeasure.Insert, and the id it returns is used as the
        /// product's unit.
        /// </summary>
        protected override int GetUnitOfMeasureId(string name)
        {
            return new UnitOfMeasure(Context, Odoo, CompanyId, CurrencyId).Insert(name);
        }
    }
}
