/*
 * Keeps a Contrato in step with an Odoo "purchase.order". Insert requires that no order exists
 * yet, resolves the product template, partner, analytic account, tax and incoming picking type,
 * builds the arguments with the V11 builder, creates the order and attaches files to it. Cancel,
 * Update and Delete act on the existing order through the contract's Odoo id. Cancel also cascades
 * to every change order whose parent is the contract. GetEstadoContrato maps the Opus contract
 * status to the state string the builder defines.
 */
using JalreRex.Infraestructura.Common;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons;
using JalreRex.Data;
using JalreRex.Odoo;
using NHibernate.Criterion;
using Opus.Control.Aplicacion.Services.EstructuraDeCostos;
using Opus.Control.Domain;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    internal class OdooContratoPurchaseOrderModel : OdooPurchaseOrderModel<Contrato>
    {
        private const string WarrantyRefoundProductName = "Devolución de fondo de garantía del contrato {0}.";

        internal OdooContratoPurchaseOrderModel(ProjectDataContext context, OdooService service, int companyId,
            int currencyId, CProyecto project)
            : base(context, service, companyId, currencyId, project)
        {
            PurchaseOrderBuilder =
                new Once.PurchaseOrderBuilderV11(context, service, companyId, currencyId, project, DecimalFormat);
        }

        internal override int Insert(Contrato entity)
        {
            // Insert continues only when this returns 0, so a contract that already has a purchase
            // order is rejected.
            var id = GetPurchaseOrderId(entity);
            AssertionConcern.AssertArgumentNotNull(Project, NullProjectReferenceMsg);
            AssertionConcern.AssertArgumentEquals(id, 0, PurchaseOrderExistsMsg);

            var productTemplateId = GetClassificationMappedProductTemplateId(entity.Clasificacion);
            AssertionConcern.AssertArgumentNotEquals(productTemplateId, 0, ClassificationNotAssignedMsg);

            // The partner is looked up only when the contractor has no Odoo id. The result is
            // stored on the entity, but it is not saved in this method.
            if (entity.Contratista.IdOdoo == 0)
            {
                entity.Contratista.IdOdoo = GetPartnerId(entity.Contratista);
            }

            var cuentaEdc = GetCuentaEdc(Project, entity);
            var accountAnalyticAccountId = GetAccountAnalyticAccountId(Project, cuentaEdc);
            // The analytic account id is copied onto the cost account only in
            // "estructura_de_costos" mode and only when it has none, so an existing id is never
            // overwritten.
            if (Project.ConfiguracionOdoo.UseAnalyticAccountFor == "estructura_de_costos" && cuentaEdc.IdOdoo == 0)
            {
                cuentaEdc.IdOdoo = accountAnalyticAccountId;
            }

            var taxId = 0;
            if (entity.ImpuestoPorcentaje != decimal.Zero)
            {
                taxId = GetIvaTaxId(entity.Proyecto.ConfiguracionCalculos.NombreImpuesto,
                    (double) entity.ImpuestoPorcentaje);
                AssertionConcern.AssertArgumentNotEquals(taxId, 0,
                    string.Format(TaxRateNotFoundMsg, entity.Proyecto.ConfiguracionCalculos.NombreImpuesto,
                        entity.ImpuestoPorcentaje));
            }

            var analyticAccountTagId = GetAnalyticAccountTagId(cuentaEdc);
            var pickingTypeInId = GetPickingTypeInId(Project.IdentificadoresOdoo["ProjectWarehouseId"]);

            var args = PurchaseOrderBuilder.GetPurchaseOrderArgs(entity, pickingTypeInId, accountAnalyticAccountId,
                productTemplateId, decimal.One, "partida", analyticAccountTagId, taxId);

            // When the builder returns null, no record or attachment is created, and the id
            // returned is the 0 asserted above.
            if (args!=null)
            {
                id = Odoo.CreateRecord(ModelName, args);
                // The attachment is linked to the newly created order id, so it has to follow
                // CreateRecord.
                InsertAttachment(entity, id);
            }
            
            return id;
        }

        protected virtual void InsertAttachment(Contrato entity, int purchaseOrderId)
        {
            var model = new OdooAttachmentModel(Context, Odoo, CompanyId);
            model.Insert(entity, purchaseOrderId, ModelName);
        }

        internal override void Cancel(Contrato entity)
        {
            // Cancel expects the contract to be already in Cancelado status and already present in
            // Odoo.
            AssertionConcern.AssertArgumentEquals(entity.Estatus, EstatusAvanceContrato.Cancelado,
                StatusIsNotCancelMsg);
            AssertionConcern.AssertArgumentNotEquals(entity.IdOdoo, 0, ItDoesNotExistsInOdooMsg);
            // The cancellation line is appended to the order's existing notes instead of replacing
            // them.
            var notes = GetPurchaseOrderNotes(entity.IdOdoo);
            notes += "\nContrato cancelado en OPUS.";
            // Because the status is Cancelado, the Opus state resolves to the cancelled value,
            // while the Odoo state is set to "done".
            Odoo.Update(ModelName, entity.IdOdoo, new Dictionary<string, object>
            {
                {PurchaseOrderBuilder.OpusStateField, GetEstadoContrato(entity)},
                {StateField, "done"},
                {NotesField, notes}
            });

            IList<OrdenDeCambio> ordenesDeCambio;
            // The session is used only for the query; List() loads the change orders before it is
            // disposed.
            using (var session = Context.SessionProvider.OpenSession())
            {
                ordenesDeCambio = session.QueryOver<OrdenDeCambio>()
                    .Where(o => o.EntidadPadre == entity)
                    .List();
            }

            var odooOrdenDeCambioModel = BuildOrdenDeCambioPurchaseOrder();
            // Each change order belonging to this contract is cancelled through its own
            // purchase-order model.
            foreach (var ordenDeCambio in ordenesDeCambio)
            {
                odooOrdenDeCambioModel.Cancel(ordenDeCambio);
            }
        }

        internal override void Delete(Contrato entity)
        {
            AssertionConcern.AssertArgumentNotEquals(entity.IdOdoo, 0, ItDoesNotExistsInOdooMsg);

            // Delete does not remove the record; it calls Odoo's "button_cancel" method on the
            // order.
            Odoo.Execute(ModelName, "button_cancel", entity.IdOdoo);
        }

        internal override List<Dictionary<object, object>> GetState(int id)
        {
            // This reads the state, partner and the taxed and untaxed totals of the order with the
            // given id.
            var criteria = new List<object[]> {new object[] {IdField, "=", id}};
            var fields = new[] {StateField, PartnerIdField, AmountTotalField, AmountUntaxedField};
            return Odoo.SearchRead(ModelName, criteria, fields);
        }

        internal override void Update(Contrato entity)
        {
            string state = GetEstadoContrato(entity);
            Odoo.Update(ModelName, entity.IdOdoo,
                new Dictionary<string, object> {{PurchaseOrderBuilder.OpusStateField, state}});
        }

        /// <summary>
        /// EnCurso and EnNegociacion share the in-progress state, and any status not listed falls
        /// back to the to-validate state.
        /// </summary>
        protected override string GetEstadoContrato(Contrato entity)
        {
            switch (entity.Estatus)
            {
                case EstatusAvanceContrato.PorValidar:
                    return PurchaseOrderBuilder.OdooContractStateToValidate;
                case EstatusAvanceContrato.EnCurso:
                case EstatusAvanceContrato.EnNegociacion:
                    return PurchaseOrderBuilder.OdooContractStateInProgress;
                case EstatusAvanceContrato.Finiquitado:
                    return PurchaseOrderBuilder.OdooContractStateTerminated;
                case EstatusAvanceContrato.Cancelado:
                    return PurchaseOrderBuilder.OdooContractStateCancelled;
                default:
                    return PurchaseOrderBuilder.OdooContractStateToValidate;
            }
        }

        protected virtual OdooOrdenDeCambioPurchaseOrderModel BuildOrdenDeCambioPurchaseOrder()
        {
            return new OdooOrdenDeCambioPurchaseOrderModel(Context, Odoo, CompanyId, CurrencyId, Project);
        }
    }
}
