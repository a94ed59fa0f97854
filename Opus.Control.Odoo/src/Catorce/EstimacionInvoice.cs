using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Trece;

namespace Opus.Control.Odoo.Catorce
{
    /// <summary>
    /// Clase para generar las facturas de cliente
    /// a partir de las estimaciones que aun no se han enviado
    /// a Odoo
    /// </summary>
    class EstimacionInvoice : Trece.EstimacionInvoice
    {
        internal EstimacionInvoice(ProjectDataContext contex, OdooService odoo, int companyId, int currencyId, CProyecto project) : base(contex, odoo, companyId, currencyId, project)
        {
            // Customer invoices from estimates use the V14 builder, which replaces the base one
            // after the base constructor has run.
            InvoiceBuilder = new InvoiceBuilderV14(contex, odoo, companyId, currencyId, project, DecimalFormat);
        }
    }
}
