/*
 * Turns a contract's advance payment into an Odoo supplier invoice, or into a refund when the
 * amount is negative. It validates the partner, expense account, cost-structure (EDC) account and
 * tax before building anything. A refund also triggers a second invoice that returns the unpaid
 * guarantee fund. The EDC account is resolved through the contract's tasks, and its Odoo analytic
 * account is found or created through EdcAccountAnalyticAccount.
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
using Opus.Control.Odoo.Catorce;
using Opus.Control.Odoo.Interfaces;


namespace Opus.Control.Odoo.Dieciseis
{
    internal class AnticipoInvoice : Catorce.AnticipoInvoice
    {
        internal AnticipoInvoice(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
            : base(context, odoo, companyId, currencyId, project) 
        {
            // Replaces the inherited builder so invoice lines use the Odoo 16 analytic
            // distribution format.
            InvoiceBuilder = new InvoiceBuilderV16(context, odoo, companyId, currencyId, project, DecimalFormat);
        }

        internal override int Insert(ComponenteAnticipo entity)
        {
            // An advance that already carries an Odoo id must not be invoiced again.
            AssertionConcern.AssertArgumentEquals(entity.IdOdoo, 0, ExistingInvoiceMsg);
            var partnerId = GetPartnerId(entity.Contrato.Contratista);
            AssertionConcern.AssertArgumentNotEquals(partnerId, 0, PartnerDoesNotExistsMsg);

            var accountExpenseId = GetAccountExpenseId(Project.IdentificadoresOdoo["ANTICIPO"]);
            AssertionConcern.AssertArgumentNotEquals(accountExpenseId, 0, string.Format(MissingProductAccountExpenseMsg, "ANTICIPO"));

            // Only looks up the analytic account when the EDC has no Odoo id yet. An id stored
            // earlier is reused without another search.
            var cuentaEdc = GetCuentaEdc(Project, entity.Contrato);
            if (cuentaEdc.IdOdoo == 0)
                cuentaEdc.IdOdoo = GetAccountAnalyticAccountId(Project, cuentaEdc);

            // A tax id of 0 means no tax, and the builder then adds no tax to the line. A contract
            // with 0% tax skips the tax lookup entirely.
            var tax = 0;
            if (entity.Contrato.ImpuestoPorcentaje != 0)
            {
                tax = GetIvaTaxId(entity.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto, (double)entity.Contrato.ImpuestoPorcentaje);
                AssertionConcern.AssertArgumentNotEquals(tax, 0, string.Format(TaxRateNotFoundMsg, entity.Contrato.Proyecto.ConfiguracionCalculos.NombreImpuesto, entity.Contrato.ImpuestoPorcentaje));
            }

            var purchaseOrder = GetPurchaseOrderDto(entity.Contrato);
            // Example: Monto -500 gives "in_refund". The amount is flipped to 500 so the refund
            // lines carry a positive price, and it is flipped back to -500 once the record exists.
            // A Monto of 0 stays "in_invoice".
            var moveType = entity.Monto >= 0 ? "in_invoice" : "in_refund";
            if (moveType == "in_refund")
            {
                entity.Monto *= -1;
            }
            var item = InvoiceBuilder.GetInvoiceArgs(entity, purchaseOrder, AdvancePayment, accountExpenseId,
                cuentaEdc.IdOdoo, Project.IdentificadoresOdoo["ANTICIPO"], tax, 0, 1, "partida", partnerId, moveType); ;

            var id = 0;
            // A zero amount creates no record, and the method returns 0.
            if (entity.Monto != 0)
            {
                id = Odoo.CreateRecord(ModelName, item);
            }

            // Restores the caller's negative amount before anything else reads it. Only refunds
            // get the guarantee-fund return invoice.
            if(moveType == "in_refund")
            {
                entity.Monto *= -1;
                AddFondoDeGarantiaInvoice(entity.Contrato, Project.IdentificadoresOdoo["FONDO DE GARANTÍA"], accountExpenseId,
                   tax, cuentaEdc.IdOdoo, 0, partnerId);
            }           

            return id;
        }

        /// <summary>
        /// Sums the guarantee-fund amounts of every estimate of the contract that is not yet paid.
        /// It then creates one refund-style invoice for that sum and stores the new Odoo id on the
        /// contract as IdOdooFG.
        /// </summary>
        protected void AddFondoDeGarantiaInvoice(Contrato contrato, int productTemplateId, int accountExpenseId,
            int taxId, int accountAnalyticAccountId, int analyticAccountTagId, int partnerId)
        {
            decimal fondoDeGarantia;
            using (var session = Context.SessionProvider.OpenSession())
            {
                fondoDeGarantia = session.QueryOver<EstimacionPorPagar>().Where(ep => ep.Contrato == contrato && ep.EstadoDeEstimacionFlujo != EstadoDeEstimacionFlujo.Pagado)
                    .SelectList(list => list.SelectSum(ep => ep.MontoFondoGarantia)).SingleOrDefault<decimal>();
            }
            var purchaseOrder = GetPurchaseOrderDto(contrato);
            var args = InvoiceBuilder.GetRefoundInvoiceArgs(contrato, ContractPayment, accountExpenseId, accountAnalyticAccountId, productTemplateId,
                taxId, 0, 1, "partida", fondoDeGarantia, partnerId, purchaseOrder);
            // The builder may return null, and that case is stopped here before anything is sent
            // to Odoo.
            AssertionConcern.AssertArgumentNotNull(args, "No fue posible generar la factura para devolución de fondo de garantía.");

            var id = Odoo.CreateRecord(ModelName, args);
            contrato.IdOdooFG = id;
        }

        /// <summary>
        /// Groups the contract's task components by their task's EDC account. Exactly one distinct,
        /// non-null account is accepted. For example, three tasks on the same EDC give one row and
        /// pass, while tasks on two different EDCs fail with the multiple-EDC message.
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
        /// Find-or-create by EDC code within the project's plan, so this can be called repeatedly
        /// without making duplicates.
        /// </summary>
        protected override int GetAccountAnalyticAccountId(CProyecto project, CuentaEDC edc)
        {
            return new EdcAccountAnalyticAccount(Context, Odoo, CompanyId, CurrencyId, project).Insert(edc);
        }
                
    }
}
