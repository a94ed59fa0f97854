/*
 * Serves as the shared base for the Odoo sync models. Each subclass names its Odoo model and
 * overrides the entity operations it supports. The base holds the data context, Odoo service,
 * company, currency and a culture format taken from the IoC container. It supplies lookups for
 * taxes, journals, picking types, units of measure and analytic accounts. The Odoo id lookups go
 * through Search, which yields the first matching Odoo id or 0. The GetCuentaEdc overloads chain:
 * a requisition or purchase request resolves its single contract, and the contract overload reads
 * its tasks' cost-structure accounts from the database.
 */
using JalreRex.Infraestructura.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Requisiciones;
using Opus.Control.Domain.SolicitudesDeCompra;
using Opus.Control.Odoo.Model;
using CookComputing.XmlRpc;
using JalreRex.Commons.Localization;
using Jalrerex.Container;
using JalreRex.Data;
using JalreRex.Odoo;

namespace Opus.Control.Odoo.Interfaces
{
    abstract class OdooModel <T> where T : JalreRex.Domain.Entity
    {
        /// <summary>
        /// Spanish user-facing messages, raised by the assertions and exceptions of the
        /// GetCuentaEdc overloads.
        /// </summary>
        const string NoEdcAssignedMsg = "Las tareas contratadas no tienen asignada una estructura de costo.";
        const string MultipleEdcAssignedMsg = "Se han contratado tareas con diferentes estructuras de costo.";

        const string CanNotGetContractErrorMsg = "No fue posible obtener el contrato asociado a la requisición.";
        const string MissingContracErrortMsg = "La requisición no tiene un contrato asociado.";
        const string MultipleContractsErrorMsg = "La requisición tiene recursos de dos o más contratos.";

        const string AccountJornalModelName = "account.journal";
        const string AccountTaxModelName = "account.tax";
        /// <summary>
        /// Internal rather than private, so the model name can be used outside this class within
        /// the assembly.
        /// </summary>
        internal const string StockPickingTypeModelName = "stock.picking.type";

        /// <summary>
        /// Placeholders: {0} is the tax name and {1} its percentage; it is protected and not used
        /// in this class itself.
        /// </summary>
        protected const string TaxRateNotFoundMsg = "No existe un modelo de impuesto en Odoo para el impuesto con nombre {0} con porcentaje ({1}%).";

        internal string Language { get; set; }

        protected int CompanyId { get; }
        protected int CurrencyId { get; }
        protected ProjectDataContext Context { get; }
        protected ICultureFormat DecimalFormat { get; }
        protected OdooService Odoo { get; }

        protected OdooModel(ProjectDataContext context, OdooService odooService, int companyId, int currencyId)
        {
            Context = context;
            Odoo = odooService;
            CompanyId = companyId;
            CurrencyId = currencyId;
            // Resolved once per instance; subclass constructors read it right after base
            // construction, for example to build invoice or purchase-order builders.
            DecimalFormat = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
        }

        protected abstract string ModelName { get; }

        /// <summary>
        /// These Odoo field and value names are virtual so a subclass can retarget GetIvaTaxId,
        /// GetJournalId and GetPickingTypeInId to differently named fields without rewriting them.
        /// </summary>
        protected virtual string AccountTaxCompanyIdField => "company_id";

        protected virtual string AccountTaxTypeTaxUseField => "type_tax_use";

        protected virtual string AccountTaxName => "name";

        protected virtual string AccountTaxAmountField => "amount";

        protected virtual string AccountTaxTypeTaxUsePurchaseValue => "purchase";

        protected virtual string AccountJournalCompanyIdField => "company_id";

        protected virtual string AccountJournalTypeField => "type";

        protected virtual string AccountJournalTypePurchaseValue => "purchase";

        protected virtual string StockPickingTypeWarehouseIdField => "warehouse_id";

        protected virtual string StockPickingTypeNameField => "name";

        protected virtual string WarehouseRecepcionesValue => "Recepciones";

        protected virtual string WarehouseReceiptsValue => "Receipts";
        /// <summary>
        /// GetProjectNameForOdoo removes a trailing suffix of this length according to the
        /// project's currency type.
        /// </summary>
        protected string LocalCurrencySufix => "_MN";

        protected string ForeignCurrecySufix => "_ME";

        internal virtual void Cancel(T entity)
        {
            // Each entity operation throws NotImplementedException naming the concrete type until
            // a subclass overrides it, so an unsupported call fails at run time instead of doing
            // nothing.
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".Cancel");
        }

        internal virtual void Delete(T entity)
        {
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".Delete");
        }

        internal virtual List<Dictionary<string, object>> GetRecords()
        {
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".GetRecords");
        }

        internal virtual List<Dictionary<string, object>> GetRecords(int idOdoo)
        {
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".GetRecords");
        }

        internal virtual List<Dictionary<string, object>> GetProcessedPayments(object[] paymentsIds)
        {
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".GetRecords");
        }

        internal virtual List<Dictionary<object, object>> GetState(int id)
        {
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".GetState");
        }

        internal virtual int Insert(T entity)
        {
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".Insert(T)");
        }

        internal virtual int Insert(string name)
        {
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".Insert(string)");
        }

        internal virtual int Search(object[] criteria)
        {
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".Search");
        }

        internal virtual void Update(T entity)
        {
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".Update(T)");
        }

        internal virtual void Update(int id, Dictionary<string, object> values)
        {
            throw new NotImplementedException("Método no implementado: " + GetType().Name + ".Update(int, Dictionary<string, object>)");
        }

        protected virtual int GetAccountAnalyticAccountId(CProyecto project, CuentaEDC edc)
        {
            OdooEdcAccountAnalyticAccountModel model = new Model.OdooEdcAccountAnalyticAccountModel(Context, Odoo, CompanyId, CurrencyId);
            // With UseAnalyticAccountFor "proyecto", the project's stored ProjectAccountAnalyticId
            // is reused. Any other setting passes the cost-structure account to the
            // analytic-account model's Insert and uses the id it returns. The model object is
            // created in both cases.
            return project.ConfiguracionOdoo.UseAnalyticAccountFor == "proyecto" ? project.IdentificadoresOdoo["ProjectAccountAnalyticId"] : model.Insert(edc);
        }

        protected int GetAnalyticAccountTagId(CuentaEDC edc)
        {
            OdooAccountAnalyticTagModel odooAnalyticTagModel = new Model.OdooAccountAnalyticTagModel(Context, Odoo, CompanyId, CurrencyId);
            // The tag id is whatever the tag model's Insert returns for this cost-structure
            // account.
            int analyticTagId = odooAnalyticTagModel.Insert(edc);

            return analyticTagId;
        }

        protected IList<ComponenteRequisicion> GetRequisitionProducts(Requisicion requisition)
        {
            using (ISession session = Context.SessionProvider.OpenSession())
            {
                // List() runs the query while the session is still open, so the returned
                // components are already loaded when it is disposed.
                return session.QueryOver<ComponenteRequisicion>()
                    .Where(c => c.EntidadPadre.Id == requisition.Id).List();
            }
        }

        protected IList<ComponenteSolicitudDeCompra> GetRequisitionProducts(SolicitudDeCompra solicitudDeCompra)
        {
            using (ISession session = Context.SessionProvider.OpenSession())
            {
                return session.QueryOver<ComponenteSolicitudDeCompra>()
                    .Where(c => c.EntidadPadre.Id == solicitudDeCompra.Id).List();
            }
        }

        protected int GetIvaTaxId(string name, double taxRate)
        {
            List<object[]> multiCriteria = new List<object[]>();

            // The four criteria combine as an Odoo AND domain. They require the company, purchase
            // tax use, a name starting with the given text and an exact amount. Because ilike with
            // a trailing % is case-insensitive, name "IVA" with rate 16 matches a tax "iva
            // compras" whose amount is 16. Returns 0 when none matches.
            multiCriteria.Add(new object[] { AccountTaxCompanyIdField, "=", CompanyId });
            multiCriteria.Add(new object[] { AccountTaxTypeTaxUseField, "=", AccountTaxTypeTaxUsePurchaseValue });
            multiCriteria.Add(new object[] { AccountTaxName, "ilike", name + "%" });
            multiCriteria.Add(new object[] { AccountTaxAmountField, "=", taxRate});

            return Search(AccountTaxModelName, multiCriteria);
        }

        protected int GetJournalId()
        {
            List<object[]> multiCriteria = new List<object[]>();

            // Picks the first purchase-type journal of the company, or 0 if it has none.
            multiCriteria.Add(new object[] { AccountJournalCompanyIdField, "=", CompanyId });
            multiCriteria.Add(new object[] { AccountJournalTypeField, "=", AccountJournalTypePurchaseValue });

            return Search(AccountJornalModelName, multiCriteria);
        }

        protected virtual CuentaEDC GetCuentaEdc(CProyecto project, Contrato contrato)
        {
            using (ISession session = Context.SessionProvider.OpenSession())
            {
                Domain.PlanDeEjecucion.Tarea tareaAlias = null;

                // Grouping by the task's CuentaEdc returns each distinct cost-structure account
                // once; tasks on accounts A, A and B give [A, B].
                IList<CuentaEDC> contratoEdcs =
                    session.QueryOver<ComponenteTarea>()
                        .Where(ct => ct.EntidadPadre.Id == contrato.Id)
                        .JoinQueryOver(ct => ct.Tarea, () => tareaAlias)
                        .SelectList(list => list.SelectGroup(() => tareaAlias.CuentaEdc))
                        .List<CuentaEDC>();

                // An empty list is rejected. In "estructura_de_costos" mode exactly one account is
                // required. Any other mode takes the first of several.
                AssertionConcern.AssertArgumentNotEquals(contratoEdcs.Count, 0, NoEdcAssignedMsg);

                if (project.ConfiguracionOdoo.UseAnalyticAccountFor == "estructura_de_costos")
                {
                    AssertionConcern.AssertArgumentEquals(contratoEdcs.Count, 1, MultipleEdcAssignedMsg);
                }

                // A null first entry, from tasks that have no account, is rejected with the same
                // message as an empty list.
                AssertionConcern.AssertArgumentNotNull(contratoEdcs[0], NoEdcAssignedMsg);

                return contratoEdcs[0];
            }
        }

        protected virtual CuentaEDC GetCuentaEdc(CProyecto project, OrdenDeCambio ordenDeCambio)
        {
            using (ISession session = Context.SessionProvider.OpenSession())
            {
                Domain.PlanDeEjecucion.Tarea tareaAlias = null;

                // Same rules as the contract overload, but tasks are reached through each
                // change-order component's ComponenteTarea.
                IList<CuentaEDC> ordenDeCambioEdcs =
                    session.QueryOver<ComponenteOrdenDeCambio>()
                        .Where(coc => coc.EntidadPadre.Id == ordenDeCambio.Id)
                        .JoinQueryOver(coc => coc.ComponenteTarea)
                        .JoinAlias(ct => ct.Tarea, () => tareaAlias)
                        .SelectList(list => list.SelectGroup(() => tareaAlias.CuentaEdc))
                        .List<CuentaEDC>();

                AssertionConcern.AssertArgumentNotEquals(ordenDeCambioEdcs.Count, 0, NoEdcAssignedMsg);

                if (project.ConfiguracionOdoo.UseAnalyticAccountFor == "estructura_de_costos")
                {
                    AssertionConcern.AssertArgumentEquals(ordenDeCambioEdcs.Count, 1, MultipleEdcAssignedMsg);
                }

                AssertionConcern.AssertArgumentNotNull(ordenDeCambioEdcs[0], NoEdcAssignedMsg);

                return ordenDeCambioEdcs[0];
            }
        }

        protected virtual CuentaEDC GetCuentaEdc(CProyecto project, Requisicion requisicion)
        {
            // Anticipo requisitions carry their own account and skip the contract lookup entirely.
            if (requisicion.TipoDeRequisicion == TipoDeRequisicion.Anticipo)
            {
                return requisicion.CuentaEdc;
            }

            // Exactly one origin document id is accepted. None, or two or more, throw before any
            // database access. [12] loads contract 12 and continues with the contract overload.
            IList<int> contratosIds = requisicion.ObtenListaDocumentoOrigenId();

            if (contratosIds.Count < 1)
                throw new InvalidOperationException(MissingContracErrortMsg);
            if (contratosIds.Count > 1)
                throw new InvalidOperationException(MultipleContractsErrorMsg);
            
            Contrato contrato;

            using (ISession session = Context.SessionProvider.OpenSession())
            {
                contrato = session.Get<Contrato>(contratosIds[0]);
            }

            // A missing contract row stops here with CanNotGetContractErrorMsg instead of passing
            // null to the task query.
            if (contrato == null)
            {
                throw new InvalidOperationException(CanNotGetContractErrorMsg);
            }
            
            return GetCuentaEdc(project, contrato);
        }

        protected virtual CuentaEDC GetCuentaEdc(CProyecto project, SolicitudDeCompra solicitudDeCompra)
        {
            if (solicitudDeCompra.Tipo == TipoDeSolicitudDeCompra.Anticipo)
            {
                return solicitudDeCompra.CuentaEdc;
            }

            // The payable entity is cast to the base Entity only to read its Id, which is then
            // loaded as a Contrato.
            int contratoId = ((JalreRex.Domain.Entity)solicitudDeCompra.EntidadPagable).Id;
            Contrato contrato;

            using (ISession session = Context.SessionProvider.OpenSession())
            {
                contrato = session.Get<Contrato>(contratoId);
            }

            if (contrato == null)
            {
                throw new InvalidOperationException(CanNotGetContractErrorMsg);
            }
            
            return GetCuentaEdc(project, contrato);
        }

        protected int GetPickingTypeInId(int warehouseId)
        {
            // Looks up the warehouse's picking type by its Spanish name first, then by the English
            // one; 0 when neither exists.
            int typeInId = Search(StockPickingTypeModelName, new List<object[]>
            {
                new object[] { StockPickingTypeWarehouseIdField, "=", warehouseId },
                new object[] { StockPickingTypeNameField, "=", WarehouseRecepcionesValue }
            });
            if (typeInId == 0)
            {
                typeInId = Search(StockPickingTypeModelName, new List<object[]>
                {
                    new object[] { StockPickingTypeWarehouseIdField, "=", warehouseId },
                    new object[] { StockPickingTypeNameField, "=", WarehouseReceiptsValue }
                });
            }
            return typeInId;
        }

        protected virtual int GetUnitOfMeasure(Recurso recurso, OdooProductModel productModel, OdooUnitOfMeasureModel uomModel)
        {
            // IdOdoo 0 means the resource is not in Odoo yet, so the product is inserted first. If
            // the product reports no unit of measure (0), a unit is inserted from
            // UnidadMedida.Clave and that id is returned.
            int productId = recurso.IdOdoo == 0 ? productModel.Insert(recurso) : recurso.IdOdoo;
            int uomIdProduct = productModel.GetProductUnitOfMeasure(productId);
            return uomIdProduct == 0 ? uomModel.Insert(recurso.UnidadMedida.Clave) : uomIdProduct;
        }

        protected int Search(string model, object[] criteria)
        {
            // Wraps a single criterion into the list form used by the other overload.
            return Search(model, new List<object[]> {criteria});
        }

        protected int Search(string model, List<object[]> multicriteria)
        {
            int[] ids = Odoo.Search(model, multicriteria);

            // Extra matches are ignored. An empty result becomes 0, which GetPickingTypeInId, for
            // one, uses to try its fallback name.
            return ids.Length == 0 ? 0 : ids[0];
        }

        protected virtual bool FieldExists(string modelName, string fieldName)
        {
            // fields_get returns the model's field definitions keyed by field name; any reply that
            // is not an XmlRpcStruct counts as the field being absent.
            XmlRpcStruct fields = Odoo.Execute(modelName, "fields_get") as XmlRpcStruct;
            return fields != null && fields.ContainsKey(fieldName);
        }

        protected string GetProjectNameForOdoo(CProyecto project)
        {
            // Drops as many trailing characters as the currency suffix has, so "Torre_MN" becomes
            // "Torre". Other currency types keep the full name.
            string name = project.Nombre;
            if (project.TipoMoneda == TipoMoneda.MonedaNacional)
            {
                name = name.Substring(0, name.Length - LocalCurrencySufix.Length);
            }
            else if (project.TipoMoneda == TipoMoneda.MonedaExtranjera)
            {
                name = name.Substring(0, name.Length - ForeignCurrecySufix.Length);
            }
            return name;
        }
    }
}
