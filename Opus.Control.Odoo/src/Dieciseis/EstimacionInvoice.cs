/*
 * Books a contract estimate as an Odoo supplier invoice. It validates the partner, the
 * classification product and its expense account, and the guarantee-fund product. It picks a tax
 * unless the estimate is an adjustment. It then resolves the EDC analytic account, creates the
 * invoice and attaches the estimate's document. Advance and extraordinary estimates on contracts
 * with a guarantee fund also create the guarantee-fund invoice through the inherited method.
 */
using JalreRex.Infraestructura.Common;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Catorce;
using Opus.Control.Odoo.Interfaces;
using System.Collections.Generic;
using System.Linq;


namespace Opus.Control.Odoo.Dieciseis
{
    internal class EstimacionInvoice : Catorce.EstimacionInvoice
    {
        internal EstimacionInvoice(ProjectDataContext contex, OdooService odoo, int companyId, int currencyId, CProyecto project)
            : base(contex, odoo, companyId, currencyId, project) 
        {
            InvoiceBuilder = new InvoiceBuilderV16(contex, odoo, companyId, currencyId, project, DecimalFormat);
        }

        internal override int Insert(EstimacionPorPagar entity)
        {            
            // An estimate that already has an Odoo id is rejected to avoid double invoicing.
            AssertionConcern.AssertArgumentEquals(entity.IdOdoo, 0, ExistingInvoiceMsg);

            var partnerId = GetPartnerId(entity.Contratista);
            AssertionConcern.AssertArgumentNotEquals(partnerId, 0, PartnerDoesNotExistsMsg);

            var productTemplateId = GetClassificationMappedProductTemplateId(entity.Clasificacion);
            AssertionConcern.AssertArgumentNotEquals(productTemplateId, 0, MissingClasificationMsg);


            //Debit Account
            var accountExpenseId = GetAccountExpenseId(productTemplateId);
            AssertionConcern.AssertArgumentNotEquals(accountExpenseId, 0, string.Format(MissingProductAccountExpenseMsg, Clasificacion.Nombre));


            // Settlement and cancellation estimates cannot proceed without the guarantee-fund
            // product, so a 0 id stops them here. Other types pass even when it is 0.
            var accountingEntryNameId = Project.IdentificadoresOdoo["FONDO DE GARANTÍA"];
            if (IsSettlementOrCancelation(entity) && accountingEntryNameId == 0)
                throw new System.InvalidOperationException(MissingGarantiaProductIdMsg);

            var tax = 0;
            // Adjustment estimates are always untaxed. Other types are taxed only when the
            // contract's rate is nonzero.
            if (entity.TipoEstimacion != TipoEstimacion.Ajuste && entity.Contrato.ImpuestoPorcentaje != 0)
            {
                tax = GetIvaTaxId(entity.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto, (double)entity.Contrato.ImpuestoPorcentaje);
                AssertionConcern.AssertArgumentNotEquals(tax, 0, string.Format(TaxRateNotFoundMsg, entity.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto, entity.Contrato.ImpuestoPorcentaje));
            }

            var cuentaEdc = GetCuentaEdc(Project, entity);
            var accountAnalyticAccountId = GetAccountAnalyticAccountId(Project, cuentaEdc);

            // The analytic tag is passed as 0, the same as in the other flows.
            var estimacionId = InsertInvoice(entity, productTemplateId, accountExpenseId, tax, accountAnalyticAccountId, 0, partnerId);
            // The attachment is linked to the id of the invoice just created, so it must run after
            // InsertInvoice.
            InsertAttachment(entity, estimacionId);

            //Es estimación tipo avance o extraordinaria y hay fondo de garantía
            if ((entity.TipoEstimacion == TipoEstimacion.Avance || entity.TipoEstimacion == TipoEstimacion.Extraordinaria) && entity.Contrato.MontoFondoGarantia > 0)
                AddFondoDeGarantiaInvoice(entity.Contrato, Project.IdentificadoresOdoo["FONDO DE GARANTÍA"], accountExpenseId,
                    tax, accountAnalyticAccountId, 0, partnerId);

            return estimacionId;
        }

        /// <summary>
        /// Same single-EDC rule as the advance and purchase-order classes. All task components of
        /// the estimate's contract must share one non-null EDC account.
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

        /// <summary>
        /// Find-or-create by EDC code within the project plan, so repeated estimates of one
        /// contract reuse one analytic account.
        /// </summary>
        protected override int GetAccountAnalyticAccountId(CProyecto project, CuentaEDC edc)
        {
            return new EdcAccountAnalyticAccount(Context, Odoo, CompanyId, CurrencyId, project).Insert(edc);
        }

    }
}
