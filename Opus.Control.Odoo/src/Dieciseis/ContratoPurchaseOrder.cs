/*
 * Creates the Odoo purchase order for a contract, refusing when one already exists. Its analytic
 * account comes from the single EDC that the contract's tasks point to. That account is found or
 * created in Odoo and its id is written back onto the EDC. The order is built for the project's
 * warehouse incoming picking type. After creation the contract's attachment is uploaded against
 * the new order id.
 */
using JalreRex.Infraestructura.Common;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Trece;
using Opus.Control.Odoo.Interfaces;


namespace Opus.Control.Odoo.Dieciseis
{
    internal class ContratoPurchaseOrder : Trece.ContratoPurchaseOrder
    {
        internal ContratoPurchaseOrder(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
            : base(context, odoo, companyId, currencyId, project) 
        {
            // Switches to the Odoo 16 purchase-order builder, which receives the decimal format
            // shared by this class.
            PurchaseOrderBuilder = new PurchaseOrderBuilderV16(context, odoo, companyId, currencyId, project, DecimalFormat);
        }

        internal override int Insert(Contrato entity)
        {
            // The existing-order lookup runs before the project null check. It must return 0,
            // since a contract may own only one purchase order.
            var id = GetPurchaseOrderId(entity);

            AssertionConcern.AssertArgumentNotNull(Project, NullProjectReferenceMsg);
            AssertionConcern.AssertArgumentEquals(id, 0, PurchaseOrderExistsMsg);

            var productTemplateId = GetClassificationMappedProductTemplateId(entity.Clasificacion);
            AssertionConcern.AssertArgumentNotEquals(productTemplateId, 0, ClassificationNotAssignedMsg);

            // The partner id is not validated here, unlike in the invoice flows.
            var partnerId = GetPartnerId(entity.Contratista);

            var cuentaEdc = GetCuentaEdc(Project, entity); 
            var accountAnalyticAccountId = GetAccountAnalyticAccountId(Project, cuentaEdc);
            // Stores the resolved Odoo id on the EDC so that later flows, such as advance
            // invoices, can skip the lookup.
            cuentaEdc.IdOdoo = accountAnalyticAccountId;

            var tax = 0;
            if (entity.ImpuestoPorcentaje != 0)
            {
                tax = GetIvaTaxId(entity.Proyecto.ConfiguracionCalculos.NombreImpuesto, (double)entity.ImpuestoPorcentaje);
                AssertionConcern.AssertArgumentNotEquals(tax, 0, string.Format(TaxRateNotFoundMsg, entity.Proyecto.ConfiguracionCalculos.NombreImpuesto, entity.ImpuestoPorcentaje));
            }

            // Requires "ProjectWarehouseId" in the project's identifiers. The incoming picking
            // type of that warehouse receives the ordered goods.
            var pickingType = GetPickingTypeInId(Project.IdentificadoresOdoo["ProjectWarehouseId"]);
            var item = PurchaseOrderBuilder.GetPurchaseOrderArgs(entity, pickingType, accountAnalyticAccountId, productTemplateId, 1, "partida",
                0, tax, partnerId);

            // A null from the builder means nothing is created. Because of the earlier assertion,
            // id is then still 0.
            if (item != null)
            {
                id = Odoo.CreateRecord(ModelName, item);
                // The attachment needs the new order id, so it can only be added after
                // CreateRecord.
                InsertAttachment(entity, id);
            }

            return id;
        }

        /// <summary>
        /// Same single-EDC rule as the invoice classes. The contract's task components are grouped
        /// by EDC account, and anything other than one non-null result is rejected.
        /// </summary>
        protected override CuentaEDC GetCuentaEdc(CProyecto project, Contrato contrato)
        {
            using (var session = Context.SessionProvider.OpenSession())
            {
                Tarea tareaAlias = null;

                var result = session.QueryOver<ComponenteTarea>()
                    .Where(ct => ct.EntidadPadre.Id == contrato.Id)
                    .JoinQueryOver(ct => ct.Tarea, () => tareaAlias)
                    .SelectList(list => list
                    .SelectGroup(() => tareaAlias.CuentaEdc)
                    ).List<CuentaEDC>();

                AssertionConcern.AssertArgumentNotEquals(result.Count, 0, NoEdcAssignedMsg);
                AssertionConcern.AssertArgumentEquals(result.Count, 1, MultipleEdcAssignedMsg);
                AssertionConcern.AssertArgumentNotNull(result[0], NoEdcAssignedMsg);

                return result[0];
            }
        }

        protected override int GetAccountAnalyticAccountId(CProyecto project, CuentaEDC edc)
        {
            return new EdcAccountAnalyticAccount(Context, Odoo, CompanyId, CurrencyId, project).Insert(edc);
        }
    }
}
