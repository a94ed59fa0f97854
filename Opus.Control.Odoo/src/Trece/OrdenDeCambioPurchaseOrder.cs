/*
 * Odoo 13 variant of the change-order purchase order. It installs the version 13 order builder and
 * writes tags and taxes on lines as one-element id lists.
 */
using System.Collections.Generic;
using Opus.Control.Domain.Proyecto;
using JalreRex.Data;
using JalreRex.Odoo;

namespace Opus.Control.Odoo.Trece
{
	internal class OrdenDeCambioPurchaseOrder : Doce.OrdenDeCambioPurchaseOrder
	{
		#region Internal Constructors

		internal OrdenDeCambioPurchaseOrder(ProjectDataContext context, OdooService service, int companyId,
			int currencyId, CProyecto project) : base(context, service, companyId, currencyId, project)
		{
			// Replaces the builder from the base constructor so change orders share the contract
			// order's field names.
			PurchaseOrderBuilder = new PurchaseOrderBuilderV13(context, service, companyId, currencyId, project, DecimalFormat);
		}

		#endregion

		/// <summary>
		/// Overwrites the line's tag list with the single given id; a 0 id is written too.
		/// </summary>
		protected override void AddAnalyticTag(Dictionary<string, object> prams, int accountAnalyticTagId)
		{
			prams[LineAnalyticTagIdsField] = new object[] { accountAnalyticTagId };
		}
		
		/// <summary>
		/// Taxes are likewise replaced by a list holding only taxId.
		/// </summary>
		protected override void AddTaxes(Dictionary<string, object> prams, int taxId)
		{
			prams[LineTaxesIdField] = new object[] { taxId };
		}
	}
}
