/*
 * Declares a bridge to an external system that writes project documents and reads their state
 * back. Invoices, projects, purchase orders, purchase requisitions and stock pickings are added,
 * updated, cancelled or deleted. Order state, stock pickings, stock movements and payments come
 * back as lists of dictionaries. Every member takes the CProyecto it acts on. TipoInstalacion sets
 * Local and Cliente to 1 and 2 explicitly, so neither has the default value 0.
 */
using System.Collections.Generic;
using Opus.Control.Domain.Comunes;
using JalreRex.Domain;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Requisiciones;
using Opus.Control.Domain.Bodega;

namespace Opus.Control.Aplicacion.Services
{
    public enum TipoInstalacion
    { 
        Local = 1,
        Cliente = 2,
    }

    public interface IOdooBridge
    {
        void AddInvoice<T>(CProyecto proyecto, T documento) where T : Entity, IOdooObject;
        void DeleteInvoices<T>(CProyecto proyecto, System.Collections.Generic.IList<T> documento) where T : Entity, IOdooObject;
        void AddProject(CProyecto proyecto);
        /// <summary>
        /// Unlike the other generic members, T here only needs to be an Entity, not an IOdooObject.
        /// </summary>
        void UpdateProject<T>(CProyecto proyecto, T documento) where T : Entity;
        void AddPurchaseOrder<T>(CProyecto proyecto, T documento) where T : Entity, IOdooObject;
        void CancelPurchaseOrder(CProyecto proyecto, Contrato contrato);
        void DeletePurchaseOrder(CProyecto proyecto, Contrato contrato);
        /// <summary>
        /// Read results are untyped dictionaries whose key types differ: object keys here and for
        /// stock movements, string keys for pickings and payments.
        /// </summary>
        List<Dictionary<object, object>> GetPurchaseOrderState(CProyecto proyecto, int purchaseOrderId);
        void UpdatePurchaseOrder<T>(CProyecto proyecto, T documento) where T : Entity, IOdooObject;
        void AddPurchaseRequisition(CProyecto proyecto, Requisicion requisicion);
        void DeletePurchaseRequisition(CProyecto proyecto, Requisicion requisicion);
        void AddStockPicking(CProyecto proyecto, Requisicion requisicion);
        void DeleteStockPicking(CProyecto proyecto, Requisicion requisicion);
        List<Dictionary<string, object>> GetStockPickings(CProyecto proyecto);
        void UpdateStockPicking(CProyecto proyecto, DocumentoDeBodega documento);
        List<Dictionary<object, object>> GetStockMovements(CProyecto proyecto, int stockPickingId);
        List<Dictionary<string, object>> GetPayments(CProyecto proyecto, int invoiceId);
        List<string> OpusProductsHaveAccountExpense(CProyecto project);
        List<Dictionary<string, object>> GetProcessedPayments(CProyecto proyecto, object[] paymentsIds);
    }
}
