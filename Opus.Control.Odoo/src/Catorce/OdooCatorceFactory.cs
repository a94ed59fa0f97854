/*
 * Maps a requested domain type to the Odoo model object that handles it, overriding the
 * OdooTreceFactory choices. Invoice, stock picking and purchase order requests dispatch on the
 * simple name of T, so only the listed names are accepted. Any other name throws
 * InvalidOperationException with a message built from NotSupportedTypeMsg. Payment and purchase
 * requisition requests ignore T and build one fixed class. Every result is converted with as,
 * which yields null instead of throwing when the built object is not an OdooModel<T>.
 */
using System;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Odoo.Trece;

namespace Opus.Control.Odoo.Catorce
{
    class OdooCatorceFactory : OdooTreceFactory
    {
        internal override OdooModel<T> MakeInvoiceModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
        {
            var type = typeof(T);
            // Matching uses Name without the namespace, so two types with the same simple name in
            // different namespaces are treated alike.
            switch (type.Name)
            {
                case "EstimacionPorPagar":
                    return new EstimacionInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;
                case "ComponenteAnticipo":
                    return new AnticipoInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;
                // Consumption invoices are selected by the name "CantidadesDeConsumo".
                case "CantidadesDeConsumo":
                    return new ConsumoInvoice(context, odoo, companyId, currencyId, project) as OdooModel<T>;
                default:
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, type.Name));
            }
        }

        internal override OdooModel<T> MakePaymentModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
        {
            // Returns the Payment of this namespace, whatever T is.
            return new Payment(context, odoo, companyId, currencyId, project) as OdooModel<T>;
        }

        internal override OdooModel<T> MakePurchaseRequisition<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto proyecto)
        {
            return new PurchaseRequisition(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
        }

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

        internal override OdooModel<T> MakePurchaseOrderModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project)
        {
            var type = typeof(T);
            switch (type.Name)
            {
                case "Contrato":
                    // Both purchase order models come from the Trece namespace by explicit
                    // qualification, so this factory shares their behaviour with that version.
                    return new Trece.ContratoPurchaseOrder(context, service, companyId, currencyId, project) as OdooModel<T>;
                case "OrdenDeCambio":
                    return new Trece.OrdenDeCambioPurchaseOrder(context, service, companyId, currencyId, project) as OdooModel<T>;
                default:
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, type.Name));
            }
        }
    }
}
