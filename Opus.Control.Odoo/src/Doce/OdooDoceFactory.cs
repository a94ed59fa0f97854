/*
 * Version-12 factory that creates the Odoo model object for each kind of Control entity. Methods
 * covering several entity kinds pick a class by the simple name of T. Two types with the same name
 * in different namespaces therefore map alike. An unlisted name throws InvalidOperationException
 * built from NotSupportedTypeMsg. Each result is cast with as, so a created model that does not
 * derive from OdooModel<T> comes back as null instead of throwing.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Odoo.Model;
using Opus.Control.Domain.Proyecto;
using System;


namespace Opus.Control.Odoo.Doce
{
    using Catorce;
    using Model;
    using Opus.Control.Odoo.Trece;

    class OdooDoceFactory : OdooModelFactory
    {
        /// <summary>
        /// T does not choose the class here; the project analytic-account model is always built.
        /// </summary>
        internal override OdooModel<T> MakeAccountAnalyticAccountModel<T>(ProjectDataContext contex, OdooService odoo, int companyId, int currencyId)
        {
            var model = new OdooProjectAccountAnalyticAccountModel(contex, odoo, companyId, currencyId);
            return model as OdooModel<T>;
        }

        internal override OdooModel<T> MakeInvoiceModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
        {
            // Example: T named EstimacionPorPagar gives an EstimacionInvoice (customer invoices),
            // ComponenteAnticipo gives an AnticipoInvoice, and CantidadesDeConsumo gives a
            // ConsumoInvoice (supplier invoices). Each receives the project.
            Type tipo = typeof(T);
            switch (tipo.Name)
            {
                case "EstimacionPorPagar":
                    return new EstimacionInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;

                case "ComponenteAnticipo":
                    return new AnticipoInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;

                case "CantidadesDeConsumo":
                    return new ConsumoInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;

                default:
                    // Thrown for any other type name, with that name formatted into the message.
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, tipo.Name));
            }

        }

        /// <summary>
        /// One payment model serves every T.
        /// </summary>
        internal override OdooModel<T> MakePaymentModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
        {
            return new OdooPaymentModel(context, odoo, companyId, currencyId, project) as OdooModel<T>;
        }

        /// <summary>
        /// Uses the Doce Product, whose unit lookups go through the uom.uom model.
        /// </summary>
        internal override OdooModel<T> MakeProductModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId)
        {
            return new Product(context, service, companyId, currencyId) as OdooModel<T>;
        }

        internal override OdooModel<T> MakeProjectModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project)
        {
            // CProyecto builds the project model without the project argument, while
            // VariablesValorGanado receives the project.
            Type tipo = typeof(T);
            switch (tipo.Name)
            {
                case "CProyecto":
                    return new OdooProjectModel(context, service, companyId, currencyId) as OdooModel<T>;

                case "VariablesValorGanado":
                    return new OdooValorGanadoProjectModel(context, service, companyId, currencyId, project) as OdooModel<T>;

                default:
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, tipo.Name));
            }
        }

        internal override OdooModel<T> MakePurchaseOrderModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project)
        {
            // Contrato and OrdenDeCambio each build a purchase-order model bound to the project.
            // OrdenDeCambio uses PurchaseOrderBuilderV12.
            Type tipo = typeof(T);
            switch (tipo.Name)
            {
                case "Contrato":
                    return new ContratoPurchaseOrder(context, service, companyId, currencyId, project) as OdooModel<T>;
                case "OrdenDeCambio":
                    return new OrdenDeCambioPurchaseOrder(context, service, companyId, currencyId, project) as OdooModel<T>;
                default:
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, tipo.Name));
            }
        }

        /// <summary>
        /// A single requisition class serves every T.
        /// </summary>
        internal override OdooModel<T> MakePurchaseRequisition<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto proyecto)
        {
            return new PurchaseRequisition(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
        }

        internal override OdooModel<T> MakeStockPickingModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto proyecto)
        {
            // Requisicion maps to the Doce stock picking. DocumentoDeBodega maps to the
            // warehouse-entry picking model.
            Type tipo = typeof(T);
            switch (tipo.Name)
            {
                case "Requisicion":
                    return new RequisicionStockPicking(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
                case "DocumentoDeBodega":
                    return new OdooEntradaBodegaStockPickingModel(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
                default:
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, tipo.Name));
            }
        }

        /// <summary>
        /// Move state is read through the Doce StockMove, which calls a server-side method per
        /// picking.
        /// </summary>
        internal override OdooModel<T> MakeStockMoveModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId)
        {
            return new StockMove(context, odoo, companyId, currencyId) as OdooModel<T>;
        }

        internal override OdooModel<T> MakeWarehouseModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId)
        {
            return new OdooWarehouseModel(context, service, companyId, currencyId) as OdooModel<T>;
        }
    }
}
