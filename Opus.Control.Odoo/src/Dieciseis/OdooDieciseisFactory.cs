/*
 * Overrides the model-construction methods of Catorce.OdooCatorceFactory so that callers get the
 * models in this namespace for analytic accounts, analytic plans, purchase orders, purchase
 * requisitions, invoices and stock pickings. Every method passes on the data context, the Odoo
 * service, and the company and currency ids, plus the project for project-scoped models. Each
 * method casts the new model to OdooModel<T> with `as`, so a T that does not match the built class
 * gives null rather than an exception. Invoices and stock pickings pick their class from the
 * simple name of T, and any other name throws.
 */
using System;

using JalreRex.Data;
using JalreRex.Odoo;

using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Dieciseis
{
    internal class OdooDieciseisFactory : Catorce.OdooCatorceFactory
    {
        #region Methods

        #region AccountAnalyticAccount

        internal override OdooModel<T> MakeAccountAnalyticAccountModel<T>(ProjectDataContext contex, OdooService odoo, 
            int companyId, int currencyId)
        {
            // The `as` cast means a caller asking for an unrelated T receives null, so callers
            // must pass the entity type this model is built for.
            return new AccountAnalyticAccount(contex, odoo, companyId, currencyId) as OdooModel<T>;
        }

        #endregion

        #region AccountAnalyticPlan

        internal override OdooModel<T> MakeAccountAnalyticPlanModel<T>(ProjectDataContext context, OdooService service,
            int companyId, int currencyId)
        {
            return new AccountAnalyticPlan(context, service, companyId, currencyId) as OdooModel<T>;
        }

        #endregion

        #region PurchaseOrder

        internal override OdooModel<T> MakePurchaseOrderModel<T>(ProjectDataContext context, OdooService service, int companyId,
            int currencyId, CProyecto project)
        {
            return new ContratoPurchaseOrder(context, service, companyId, currencyId, project) as OdooModel<T>;
        }

        #endregion

        #region Invoice

        internal override OdooModel<T> MakeInvoiceModel<T>(ProjectDataContext context, OdooService odoo, int companyId,
           int currencyId, CProyecto project)
       {
           Type type = typeof (T);
           // Only the simple type name is compared, so the namespace of T is ignored; for example
           // T = EstimacionPorPagar yields an EstimacionInvoice, and any class with that name
           // would match the same case.
           switch (type.Name)
           {
                case "EstimacionPorPagar":
                    return new EstimacionInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;
                case "ComponenteAnticipo":
                   return new AnticipoInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;
                case "CantidadesDeConsumo":
                    return new ConsumoInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;
                default:
                    // Unlisted entity types fail here with the type name formatted into
                    // NotSupportedTypeMsg instead of returning null.
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, type.Name));
           }
       }

        #endregion

        #region PurchaseRequisition

        internal override OdooModel<T> MakePurchaseRequisition<T>(ProjectDataContext context, OdooService odoo, int companyId,
           int currencyId, CProyecto proyecto)
        {
            return new PurchaseRequisition(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
        }

        #endregion

        #region StockPicking

        internal override OdooModel<T> MakeStockPickingModel<T>(ProjectDataContext context, OdooService odoo, int companyId,
           int currencyId, CProyecto proyecto)
       {
            Type type = typeof (T);
            switch (type.Name)
            {
                case "Requisicion":
                    return new RequisicionStockPicking(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
                case "DocumentoDeBodega":
                    // Warehouse documents reuse the picking class from the Catorce namespace,
                    // while requisitions get the override defined alongside this factory.
                    return new Catorce.EntradaBodegaStockPicking(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
                default:
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, type.Name));
            }
        }

        #endregion

        #endregion
    }
}
