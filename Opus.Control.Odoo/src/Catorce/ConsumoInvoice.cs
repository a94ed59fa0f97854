using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Recursos;
using Opus.Control.Odoo.Model;
using OdooService = JalreRex.Odoo.OdooService;

namespace Opus.Control.Odoo.Catorce
{
    using JalreRex.Commons.Localization;
    using JalreRex.Data;
    using Opus.Control.Odoo.Trece;

    /// <summary>
    /// Clase para generar las facturas de proveedor
    /// a partir de los consumos de Control que aun no se han enviado
    /// a Odoo
    /// </summary>
    class ConsumoInvoice : Trece.ConsumoInvoice
    {

        internal ConsumoInvoice(
            ProjectDataContext context,
            OdooService odoo,
            int companyId,
            int currencyId,
            CProyecto project) : base(context, odoo, companyId, currencyId, project)
        {
            // The V14 builder replaces the one set by the base constructor, the same as for the
            // other invoice kinds.
            InvoiceBuilder = new InvoiceBuilderV14(context, odoo, companyId, currencyId, project, DecimalFormat);
        }
    }

    /// <summary>
    /// Adds nothing to the base picking. Only its constructor is passed through.
    /// </summary>
    class EntradaBodegaStockPicking : Trece.EntradaBodegaStockPicking
    {
        internal EntradaBodegaStockPicking(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId, project)
        {
        }
    }
}
