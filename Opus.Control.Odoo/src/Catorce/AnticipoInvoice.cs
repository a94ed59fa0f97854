using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Trece;

namespace Opus.Control.Odoo.Catorce
{
    /// <summary>
    /// Clase para pasar los parciales de anticipo
    /// a facturas en Odoo
    /// </summary>
    class AnticipoInvoice : Trece.AnticipoInvoice
    {
        internal AnticipoInvoice(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId, project)
        {
            // Swaps in the V14 invoice builder after the base constructor set its own.
            // DecimalFormat is already available at this point.
            InvoiceBuilder = new InvoiceBuilderV14(context, odoo, companyId, currencyId, project, DecimalFormat);
        }
    }
}
