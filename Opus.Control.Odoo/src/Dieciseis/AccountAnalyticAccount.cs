/*
 * Finds or creates the Odoo analytic account that stands for a whole project. The account is
 * looked up by the project's Odoo name. A new record is created only when the search returns 0, so
 * repeated inserts for the same project return the same id.
 */
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;


namespace Opus.Control.Odoo.Dieciseis
{
    internal class AccountAnalyticAccount : OdooModel<CProyecto>
	{
		internal AccountAnalyticAccount(ProjectDataContext context, OdooService odoo, int companyId, int currencyId) : base(context, odoo, companyId, currencyId)
		{
		}

		protected override string ModelName => "account.analytic.account";

        internal override int Insert(CProyecto entity)
        {
            // The name without its currency suffix is used as the search key and also as name,
            // code and display name. Two projects that differ only by suffix therefore share one
            // account.
            var name = entity.GetOdooName();            
            var criteria = new object[] { "name", "=", name };
            var id = Search(criteria);

            if (id == 0)
            {     
                var item = new Dictionary<string, object>()
                {
                    ["name"] = name,
                    ["code"] = name,
                    ["display_name"] = name,
                    ["active"] = "true",
                    ["company_id"] = CompanyId,
                    ["plan_id"] = entity.IdentificadoresOdoo["AccountAnalyticPlanId"]
                };
                id = Odoo.CreateRecord(ModelName, item);
            }

            return id;
        }


        /// <summary>
        /// Single-criterion search scoped to this model; it returns 0 when nothing matches, which
        /// is what Insert tests for.
        /// </summary>
        internal override int Search(object[] criteria)
		{
			return Search(ModelName, criteria);
		}
        
	}
}
