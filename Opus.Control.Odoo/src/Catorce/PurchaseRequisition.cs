/*
 * Inherits all behaviour from Trece.PurchaseRequisition unchanged; OdooCatorceFactory returns it
 * for every purchase requisition request.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Odoo.Catorce
{
    class PurchaseRequisition : Trece.PurchaseRequisition
    {
        internal PurchaseRequisition(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project) : base(context, service, companyId, currencyId, project)
        {

        }
    }
}
