/*
 * Invoice builder used by the Catorce anticipo, consumo and estimacion invoice models, which
 * replace their inherited builder with it. It adds no behaviour of its own to InvoiceBuilderV13.
 */
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Model;
using OdooService = JalreRex.Odoo.OdooService;
using Product = Opus.Control.Odoo.Doce.Product;
using UnitOfMeasure = Opus.Control.Odoo.Doce.UnitOfMeasure;

namespace Opus.Control.Odoo.Catorce
{
    using JalreRex.Commons.Localization;
    using JalreRex.Data;
    using Opus.Control.Odoo.Trece;

    /// <summary>
    /// Clase para generar la factura de Odoo
    /// </summary>
    class InvoiceBuilderV14 : InvoiceBuilderV13
    {
        /// <summary>
        /// Every argument goes to the base unchanged; callers pass their own DecimalFormat as the
        /// culture format.
        /// </summary>
        internal InvoiceBuilderV14(ProjectDataContext context, 
            OdooService odoo,
            int companyId,
            int currencyId,
            CProyecto project,
            ICultureFormat format)
            :base(context, odoo, companyId, currencyId, project, format)
        {

        }
    }
}
