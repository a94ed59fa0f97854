/*
 * Finds or creates the Odoo analytic account named after a project. Insert searches by the name
 * from GetProjectNameForOdoo, and only when that returns 0 does it create an account. The new
 * account's name, code and display name all equal that name, and it belongs to this model's
 * company. The search itself does not filter by company.
 */
using JalreRex.Infraestructura.Common;
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
	internal class OdooProjectAccountAnalyticAccountModel : OdooModel<CProyecto>
	{
		internal OdooProjectAccountAnalyticAccountModel(ProjectDataContext context, OdooService odoo, int companyId, int currencyId)
			: base(context, odoo, companyId, currencyId)
        {
		}

		protected override string ModelName { get { return "account.analytic.account"; } }

		internal override int Insert(CProyecto entity)
		{
			string projectName = GetProjectNameForOdoo(entity);
            var clause = new object[] { "name", "=", projectName };
			int id = Search(clause);
            if (id == 0)
            {
                var data = new Dictionary<string, object>()
                {
                    { "name", projectName },
                    { "code", projectName },
                    { "display_name", projectName },
                    { "active", "true" },
                    { "company_id", CompanyId }
                };
                id = Odoo.CreateRecord(ModelName, data);
            }
			return id;
		}

        /// <summary>
        /// Passes the criteria straight to the inherited search on account.analytic.account.
        /// </summary>
        internal override int Search(object[] criteria)
        {
	        return Search(ModelName, criteria);
        }
	}
}
