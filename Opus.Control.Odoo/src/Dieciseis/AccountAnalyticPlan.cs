/*
 * Creates an Odoo analytic plan named after the project, with optional applicability. There is no
 * prior search, so each call creates a new plan record and returns its id.
 */
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;


namespace Opus.Control.Odoo.Dieciseis
{
	internal class AccountAnalyticPlan : OdooModel<CProyecto>
	{
		public AccountAnalyticPlan(ProjectDataContext context, OdooService odooService, int companyId, int currencyId) : base(context, odooService, companyId, currencyId) { }
		protected override string ModelName => "account.analytic.plan";
		/// <summary>
		/// Field names are virtual so subclasses can map them to other Odoo field names without
		/// rewriting Insert.
		/// </summary>
		protected virtual string NameField => "name";
		protected virtual string ApplicatbilityField => "default_applicability";

		internal override int Insert(CProyecto entity)
        {
			var item = new Dictionary<string, object>()
			{
				[NameField] = entity.GetOdooName(),
				[ApplicatbilityField] = "optional"				
			};

			return Odoo.CreateRecord(ModelName, item);
		}
    }
}
