/*
 * Declares, without implementing, the operations a concrete subclass must provide to send a
 * project's invoices, purchase requisitions, stock pickings and payments to another system and to
 * read records back. Every operation takes the CProyecto it acts for as its first argument. Reads
 * return rows as lists of dictionaries rather than typed objects.
 */
using JalreRex.Dao;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using NHibernate;
using NHibernate.Criterion;
using Opus.Control.Domain;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Requisiciones;
using System.Collections.Generic;


namespace Opus.Control.Odoo
{
    public abstract class OdooBridge
    {

        /// <summary>
        /// The constructor is protected, so only subclasses can create an instance.
        /// </summary>
        protected OdooBridge() { }

        /// <summary>
        /// T must be both an Entity and an IOdooObject.
        /// </summary>
        public abstract void AddInvoice<T>(CProyecto proyecto, T documento) where T : Entity, IOdooObject;
        public abstract void AddProject(CProyecto proyecto);
        /// <summary>
        /// T is constrained only to Entity, so any entity type is accepted here.
        /// </summary>
        public abstract void UpdateProject<T>(CProyecto proyecto, T documento) where T : Entity;
        public abstract void AddPurchaseRequisition(CProyecto proyecto, Requisicion requisicion);
        public abstract void DeletePurchaseRequisition(CProyecto proyecto, Requisicion requisicion);
        public abstract void AddStockPicking(CProyecto proyecto, Requisicion requisicion);
        public abstract void DeleteStockPicking(CProyecto proyecto, Requisicion requisicion);
        public abstract List<Dictionary<string, object>> GetStockPickings(CProyecto proyecto);
        public abstract void UpdateStockPicking(CProyecto proyecto, DocumentoDeBodega documento);
        /// <summary>
        /// Unlike the other reads, these rows are keyed by object rather than string.
        /// </summary>
        public abstract List<Dictionary<object, object>> GetStockMovements(CProyecto proyecto, int stockPickingId);
        public abstract List<Dictionary<string, object>> GetPayments(CProyecto proyecto);
        public abstract List<Dictionary<string, object>> GetReconciledPayments(CProyecto proyecto, int[] paymentsidentifiers);
        public abstract void UpdatePayment (CProyecto proyecto, Pago pago);
        public abstract List<string> OpusProductsHaveAccountExpense(CProyecto project);


    }
}
