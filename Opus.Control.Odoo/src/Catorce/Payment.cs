/*
 * Adds no members to Trece.Payment, so every payment built by OdooCatorceFactory behaves exactly
 * like that base class.
 */
using CookComputing.XmlRpc;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Odoo.Catorce
{
    class Payment : Trece.Payment
    {
        internal Payment(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId, project)
        {
        }
    }
}
