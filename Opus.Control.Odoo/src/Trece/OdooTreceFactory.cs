/*
 * Picks the concrete Odoo model class that this namespace uses for each requested domain type and
 * returns it as OdooModel<T>. Every model gets the same data context, Odoo service, company id and
 * currency id, and the project-scoped ones also get the CProyecto. The project, invoice,
 * purchase-order and stock-picking methods switch on the simple name of T and throw
 * InvalidOperationException for any name they do not list. The other methods ignore T and always
 * build one class. Because every result is produced with an `as` cast, a caller asking for a T
 * that the built class is not an OdooModel of gets null rather than an exception.
 */
using System;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Odoo.Model;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Requisiciones;

namespace Opus.Control.Odoo.Trece
{
    /// <summary>
    /// Implements each factory hook of OdooModelFactory, and many returned classes are subclasses
    /// of the Doce models that override only field names or helper lookups.
    /// </summary>
    internal class OdooTreceFactory: OdooModelFactory
    {
        /// <summary>
        /// T is not checked here, so a T other than the product model's own type makes the `as`
        /// cast return null.
        /// </summary>
        internal override OdooModel<T> MakeProductModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId)
        {
            return new Product(context, service, companyId, currencyId) as OdooModel<T>;
        }

        internal override OdooModel<T> MakeProjectModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project)
        {
            var type = typeof(T);
            // Only the simple type name is compared, without its namespace, so any type named
            // "CProyecto" or "VariablesValorGanado" in any namespace selects these branches.
            switch (type.Name)
            {
                case "CProyecto":
                    return new Project(context, service, companyId, currencyId) as OdooModel<T>;
                case "VariablesValorGanado":
                    // Only the earned-value model receives the project argument; the plain project
                    // model is built without it.
                    return new OdooValorGanadoProjectModel(context, service, companyId, currencyId, project) as OdooModel<T>;
                default:
                    // NotSupportedTypeMsg is a format string that takes the type name as its
                    // single argument, and the same message is thrown by every switching method
                    // here.
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, type.Name));
            }
        }

        internal override OdooModel<T> MakeWarehouseModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId)
        {
            return new OdooWarehouseModel(context, service, companyId, currencyId) as OdooModel<T>;
        }

        internal override OdooModel<T> MakeAccountAnalyticAccountModel<T>(ProjectDataContext contex, OdooService odoo, int companyId, int currencyId)
        {
            return new OdooProjectAccountAnalyticAccountModel(contex, odoo, companyId, currencyId) as OdooModel<T>;
        }

        /// <summary>
        /// Chooses among three invoice kinds, one for each source document type: estimations
        /// payable, advances, and consumption quantities.
        /// </summary>
        internal override OdooModel<T> MakeInvoiceModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
        {
            var type = typeof(T);
            switch (type.Name)
            {
                case "EstimacionPorPagar":
                    return new EstimacionInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;
                case "ComponenteAnticipo":
                    return new AnticipoInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;
                case "CantidadesDeConsumo":
                    return new ConsumoInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;
                default:
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, type.Name));
            }
        }

        internal override OdooModel<T> MakePaymentModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
        {
            return new Payment(context, odoo, companyId, currencyId, project) as OdooModel<T>;
        }

        /// <summary>
        /// Contracts and change orders both become purchase orders, but each goes through its own
        /// class.
        /// </summary>
        internal override OdooModel<T> MakePurchaseOrderModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project)
        {
            var type = typeof(T);
            switch (type.Name)
            {
                case "Contrato":
                    return new ContratoPurchaseOrder(context, service, companyId, currencyId, project) as OdooModel<T>;
                case "OrdenDeCambio":
                    return new OrdenDeCambioPurchaseOrder(context, service, companyId, currencyId, project) as OdooModel<T>;
                default:
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, type.Name));
            }
        }

        internal override OdooModel<T> MakeStockMoveModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId)
        {
            return new StockMove(context, odoo, companyId, currencyId) as OdooModel<T>;
        }

        /// <summary>
        /// Requisitions and warehouse documents each get their own picking class, and
        /// EntradaBodegaStockPicking is the one used for warehouse documents.
        /// </summary>
        internal override OdooModel<T> MakeStockPickingModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto proyecto)
        {
            var type = typeof(T);
            switch (type.Name)
            {
                case "Requisicion":
                    return new RequisicionStockPicking(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
                case "DocumentoDeBodega":
                    return new EntradaBodegaStockPicking(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
                default:
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, type.Name));
            }
        }

        /// <summary>
        /// Unlike the other makers, this one has no "Model" suffix in its name, yet it still
        /// returns an OdooModel&lt;T&gt; through the same kind of cast.
        /// </summary>
        internal override OdooModel<T> MakePurchaseRequisition<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto proyecto)
        {
            return new PurchaseRequisition(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
        }
    }
}
