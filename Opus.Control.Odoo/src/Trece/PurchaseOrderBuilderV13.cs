/*
 * Odoo 13 purchase order builder. It gives the names of the custom contract fields, the contract
 * state values, and the version 13 way to add tags and taxes to order lines. It also creates or
 * updates the Odoo products for the tracked resources before lines refer to them.
 */
using System.Collections.Generic;
using JalreRex.Commons.Localization;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using System.Linq;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Odoo.Trece
{
    /// <summary>
    /// Public because other models create it directly in their constructors.
    /// </summary>
    public class PurchaseOrderBuilderV13 : Opus.Control.Odoo.Doce.PurchaseOrderBuilderV12
    {
        #region Public Constructors
        public PurchaseOrderBuilderV13(ProjectDataContext aContext, OdooService odooService, int aCompanyId, int aCurrencyId, CProyecto aProject, ICultureFormat aFormat)
            : base(aContext, odooService, aCompanyId, aCurrencyId, aProject, aFormat)
        {
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Custom order fields for the contract code, the project name and the contract type.
        /// </summary>
        public override string OpusContractField
        {
            get
            {
                return "opus_contract_code";
            }
        }

        public override string OpusProjectNameField
        {
            get
            {
                return "opus_project_name";
            }
        }

        public override string OpusContractTypeField
        {
            get
            {
                return "opus_contract_type";
            }
        }

        /// <summary>
        /// Literal state values written to Odoo for each contract stage; they must match the
        /// selection values defined in Odoo.
        /// </summary>
        public override string OdooContractStateToValidate
        {
            get
            {
                return "ToValidate";
            }
        }

        public override string OdooContractStateInProgress
        {
            get
            {
                return "InProgress";
            }
        }

        public override string OdooContractStateTerminated
        {
            get
            {
                return "Terminated";
            }
        }

        public override string OdooContractStateCancelled
        {
            get
            {
                return "Cancelled";
            }
        }
        #endregion
        #region Protected Methods

        protected override void AddAdvanceInfo(IPurchaseOrder entity, Dictionary<string, object> prams)
        {
			
        }
		
		/// <summary>
		/// A tag is added only for a positive id, so lines with no tag keep the field out.
		/// </summary>
		protected override void AddAnalyticTag(Dictionary<string, object> purchaseOrderLine, int accountAnalyticTagId)
		{
			if (accountAnalyticTagId > 0)
				purchaseOrderLine[LineAnalyticTagIdsField] = new object[] { accountAnalyticTagId };
		}
		
		/// <summary>
		/// Same rule for taxes: only a positive id is sent, as a one-element list.
		/// </summary>
		protected override void AddTax(Dictionary<string, object> purchaseOrderLine, int taxId)
		{
			if (taxId > 0)
				purchaseOrderLine[LineTaxesIdField] = new object[] { taxId };
		}
		
		/// <summary>
		/// Turns a product template id into a product id through the version 13 Product model.
		/// </summary>
		protected override int GetProductIdFromTemplate(int productTemplateId)
		{
			return new Product(Context, Odoo, CompanyId, CurrencyId).GetProductIdFromTemplate(productTemplateId);
		}
		
		/// <summary>
		/// Resources with IdOdoo 0 are created in Odoo and get their new id in memory; this method
		/// does not save it locally. Resources that already have an id are updated. Entries without
		/// a resource are skipped.
		/// </summary>
		protected override void AddProducts(List<RecursoPerseguido> perseguidos)
		{
			var recursos = perseguidos
				.Where(p => p.Recurso != null)
				.Select(p => p.Recurso)
				.ToList();
			// The Product model is only created when there is at least one resource to send.
			if (recursos.Count > 0)
			{
				var productModelInstance = new Product(Context, Odoo, CompanyId, CurrencyId);
				foreach (var recurso in recursos)
				{
					if (recurso.IdOdoo == 0)
					{
						recurso.IdOdoo = productModelInstance.Insert(recurso);
					}		
					else
					{
						productModelInstance.Update(recurso);
					}
				}

			}
		}
		#endregion
	}
}
