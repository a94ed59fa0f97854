/*
 * Finds or creates the Odoo analytic account for one cost-structure (EDC) account inside the
 * project's analytic plan. The search matches both code and plan, so the same EDC code can exist
 * once in each project plan. An existing id is returned unchanged.
 */
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Dieciseis
{
    internal class EdcAccountAnalyticAccount : OdooEdcAccountAnalyticAccountModel
    {
        internal EdcAccountAnalyticAccount(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project) : base(context, service, companyId, currencyId, project) { }

        internal override int Insert(CuentaEDC entity)
        {
            int id;
            // The plan id must have been stored in the project identifiers beforehand, since both
            // the search and the new record depend on it.
            var planId = Project.IdentificadoresOdoo["AccountAnalyticPlanId"];
            var criteria = new List<object[]>()
            {
                new object[] { "code", "=", entity.Clave },
                new object[] { "plan_id", "=", planId },
            };

            // Both criteria must match. A code that exists only under another plan is not reused,
            // and a new account is created here instead.
            id = Search(ModelName, criteria);
            if (id == 0)
            {
                var item = new Dictionary<string, object>()
                {
                    [NameField] = entity.Descripcion,
                    [CodeField] = entity.Clave,
                    [DisplayNameField] = entity.Descripcion,
                    [ActiveField] = "true",
                    [CompanyIdField] = CompanyId,
                    ["plan_id"] = planId
                };
                id = Odoo.CreateRecord(ModelName, item);
            }

            return id;
        }
    }
}
