/*
 * Unit-of-measure model whose only change is the Odoo model name, used by every Doce model that
 * resolves units.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Doce
{
    class UnitOfMeasure : OdooUnitOfMeasureModel
    {
        internal UnitOfMeasure(ProjectDataContext context, OdooService odoo, int companyId, int currencyId) : base(context, odoo, companyId, currencyId)
        {
        }

        /// <summary>
        /// uom.uom is the Odoo model name used for units here.
        /// </summary>
        protected override string ModelName => "uom.uom";
    }
}
