/*
 * Adapts the contract purchase order to Odoo 13. It reuses the inherited flow and replaces the
 * order builder, the partner lookup, attachments, the line shape for tags and taxes, and the
 * change-order model.
 */
using System.Collections.Generic;
using Opus.Control.Domain.Proyecto;
using JalreRex.Data;
using JalreRex.Odoo;
using JalreRex.Domain;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Contratos;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Trece
{
	/// <summary>
	/// Only field layouts and helper models differ from the inherited class; the order of calls
	/// stays with the base.
	/// </summary>
	internal class ContratoPurchaseOrder : Doce.ContratoPurchaseOrder
    {
        #region Internal Constructors
        internal ContratoPurchaseOrder(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
            : base(context, odoo, companyId, currencyId, project)
        {
            // Replaces the builder the base created with the version 13 one, so the order fields
            // use the names from PurchaseOrderBuilderV13.
            PurchaseOrderBuilder = new PurchaseOrderBuilderV13(context, odoo, companyId, currencyId, project, DecimalFormat);
        }

        #endregion

        #region Protected Methods

        protected override int GetPartnerId(Contratista contratista)
        {
            return new PartnerModel(Context, Odoo, CompanyId, CurrencyId, Project).Insert(contratista);
        }

        /// <summary>
        /// Attaches the contract's file to the newly created purchase order, using this class's
        /// ModelName as the target model.
        /// </summary>
        protected override void InsertAttachment(Contrato entity, int purchaseOrderId)
        {
            var attachmentModelInstance = new Attachment(Context, Odoo, CompanyId);
            attachmentModelInstance.Insert(entity, purchaseOrderId, ModelName);
        }
		
		/// <summary>
		/// Sets the tag list to the single given id, replacing any value already in the line
		/// parameters. This runs even when the id is 0, unlike the builder's version.
		/// </summary>
		protected override void AddAnalyticTag(Dictionary<string, object> prams, int accountAnalyticTagId)
		{
			prams[LineAnalyticTagIdsField] = new object[] { accountAnalyticTagId };
		}
		
		/// <summary>
		/// The taxes field also becomes a one-element list and overwrites earlier taxes on that
		/// line.
		/// </summary>
		protected override void AddTaxes(Dictionary<string, object> prams, int taxId)
		{
			prams[LineTaxesIdField] = new object[] { taxId };
		}
		
		/// <summary>
		/// Change orders made from a contract then follow the same version 13 layout.
		/// </summary>
		protected override OdooOrdenDeCambioPurchaseOrderModel BuildOrdenDeCambioPurchaseOrder()
		{
			return new OrdenDeCambioPurchaseOrder(Context, Odoo, CompanyId, CurrencyId, Project);
		}
        #endregion
    }
}
