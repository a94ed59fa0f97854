/*
 * Sends a change order to Odoo as extra lines on the purchase order whose id its parent contract
 * holds; it does not create a new order. Insert checks the project, the change order and its
 * contract. It then resolves the product template, contractor, analytic account, tag and tax ids
 * through inherited helpers and hands them to BuildPurchaseOrderLines. The result is written with
 * one update on the contract's Odoo record. The V11 builder set in the constructor builds every
 * line.
 */
using JalreRex.Infraestructura.Common;
using System;
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Once;

namespace Opus.Control.Odoo.Model
{	
	internal class OdooOrdenDeCambioPurchaseOrderModel : OdooPurchaseOrderModel<OrdenDeCambio>
	{
	    private const string NullChangeOrderMsg = "No se ha proporcionado una orden de cambio valida.";
        private const string NoParentEntityMsg = "La orden de cambio no tiene asignado un contrato.";
	    
        internal OdooOrdenDeCambioPurchaseOrderModel(
            ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project)
            : base(context, service, companyId, currencyId, project)
        {
            PurchaseOrderBuilder = new PurchaseOrderBuilderV11(context, service, companyId, currencyId, project, DecimalFormat);
        }

        internal override int Insert(OrdenDeCambio entity)
        {
            AssertionConcern.AssertArgumentNotNull(Project, NullProjectReferenceMsg);
            AssertionConcern.AssertArgumentNotNull(entity, NullChangeOrderMsg);

            Contrato contract = entity.EntidadPadre as Contrato;
            AssertionConcern.AssertArgumentNotNull(contract, NoParentEntityMsg);

            // A classification with no mapped product template yields 0, and the next assertion
            // stops the insert before anything is sent.
            int productTemplateId = GetClassificationMappedProductTemplateId(contract.Clasificacion);
            AssertionConcern.AssertArgumentNotEquals(productTemplateId, 0, ClassificationNotAssignedMsg);

            // The contractor's Odoo id is looked up only when still 0, and it is stored on the
            // entity so later calls reuse it.
            if(contract.Contratista.IdOdoo == 0)
            {
                contract.Contratista.IdOdoo = GetPartnerId(contract.Contratista);
            }

            CuentaEDC cuentaEdc = GetCuentaEdc(Project, entity);
            int accountAnalyticAccountId = GetAccountAnalyticAccountId(Project, cuentaEdc);
            // Only when analytic accounts are kept per cost-structure account is the id cached on
            // an account that has none yet. Under other settings the account is left untouched.
            if(Project.ConfiguracionOdoo.UseAnalyticAccountFor == "estructura_de_costos"
                && cuentaEdc.IdOdoo == 0)
            {    
                cuentaEdc.IdOdoo = accountAnalyticAccountId;
            }

            int taxId = 0;
            // A zero tax percentage leaves taxId at 0 and skips the lookup. A non-zero rate with
            // no matching tax stops the insert with the formatted message.
            if(contract.ImpuestoPorcentaje != 0)
            {
                taxId = GetIvaTaxId(contract.Proyecto.ConfiguracionCalculos.NombreImpuesto, 
                    (double) contract.ImpuestoPorcentaje);
                AssertionConcern.AssertArgumentNotEquals(taxId, 0,
                    string.Format(TaxRateNotFoundMsg, contract.Proyecto.ConfiguracionCalculos.NombreImpuesto, contract.ImpuestoPorcentaje));
            }
			
            int analyticAccountTagId = GetAnalyticAccountTagId(cuentaEdc);
            Dictionary<string, object> lines = BuildPurchaseOrderLines(entity, accountAnalyticAccountId, 
                productTemplateId, analyticAccountTagId, taxId);
			
            // The lines go onto the record identified by contract.IdOdoo, and that same id is
            // returned.
            Odoo.Update(ModelName, contract.IdOdoo, lines);
            return contract.IdOdoo;
        }

        protected override string GetEstadoContrato(OrdenDeCambio entity)
        {
            return PurchaseOrderBuilder.OdooContractStateCancelled;
        }

        /// <summary>
        /// Builds at most two lines, each with quantity 1 so that the unit price is the whole
        /// amount. Deductions are negated: ImporteDeductivas 500 gives a line at -500. A
        /// non-positive amount adds no line, so with both amounts at 0 the field gets an empty
        /// array.
        /// </summary>
        protected Dictionary<string, object> BuildPurchaseOrderLines(OrdenDeCambio entity, int accountAnalyticAccountId,
            int productTemplateId, int accountAnalyticTagId, int taxId)
        {
            List<Dictionary<string, object>> orderLines = new List<Dictionary<string, object>>();
            if (entity.ImporteDeductivas > 0)
            {
                orderLines.Add(PurchaseOrderBuilder.BuildPurchaseOrderLine(entity.Fecha, accountAnalyticAccountId,
                    productTemplateId, String.Format($"Deductivas en orden de cambio {entity.Clave}."),
                    1, entity.ImporteDeductivas * -1, "partida", accountAnalyticTagId, taxId));
            }
            if (entity.ImporteAditivas > 0)
            {
                orderLines.Add(PurchaseOrderBuilder.BuildPurchaseOrderLine(entity.Fecha, accountAnalyticAccountId,
                    productTemplateId, String.Format($"Aditivas en orden de cambio {entity.Clave}."),
                    1, entity.ImporteAditivas, "partida", accountAnalyticTagId, taxId));
            }
			
            object[] lines = new object[orderLines.Count];
            int i = 0;
            foreach (var op in orderLines)
            {
                var xmlRpcStruct = new CookComputing.XmlRpc.XmlRpcStruct();
                foreach(var kvp in op)
                {
                    xmlRpcStruct.Add(kvp.Key,kvp.Value);
                }
                // The triple (0, 0, values) is Odoo's one2many command to create a linked record.
                // These lines are appended and the order's existing lines are not replaced.
                lines[i++] = new object[] { 0, 0, xmlRpcStruct };
            }
			
            return new Dictionary<string, object>() { { OrderLineField, lines } };
        }
	}
}
