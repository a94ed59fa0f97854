/*
 * Declares the abstract factory that hands callers an OdooModel<T> for each ERP concept. Every
 * Make method takes the data context, the Odoo service and the company and currency ids, which the
 * base model keeps for its lookups, and several also take the project. Each type constraint ties a
 * method to its entity family, such as Pago for payments or Recurso for products.
 * MakeAccountAnalyticPlanModel is the only method with a body, so a subclass must implement every
 * other one.
 */
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Requisiciones;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;

namespace Opus.Control.Odoo.Interfaces
{
    /// <summary>
    /// Builds the ERP model for each entity kind. Implementations reject unsupported types with
    /// NotSupportedTypeMsg, formatted with the type name.
    /// </summary>
    abstract class OdooModelFactory
    {
        /// <summary>
        /// {0} receives typeof(T).Name, so the message names the requested entity type, not the
        /// factory.
        /// </summary>
        protected const string NotSupportedTypeMsg = "La interfaz con Odoo no soporta el tipo '{0}'";

        internal abstract OdooModel<T> MakeAccountAnalyticAccountModel<T>(ProjectDataContext contex, OdooService odoo, int companyId, int currencyId) where T : Entity;

        /// <summary>
        /// Analytic plans exist from Odoo 16 on; the factories of earlier versions don't support them.
        /// </summary>
        internal virtual OdooModel<T> MakeAccountAnalyticPlanModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId) where T : Entity
        {
            throw new System.NotSupportedException(string.Format(NotSupportedTypeMsg, typeof(T).Name));
        }

        /// <summary>
        /// Unlike the other methods, T must also implement IOdooObject besides deriving from
        /// Entity.
        /// </summary>
        internal abstract OdooModel<T> MakeInvoiceModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
            where T : Entity, IOdooObject;

        internal abstract OdooModel<T> MakePaymentModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project) where T : Pago;

        internal abstract OdooModel<T> MakeProductModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId) where T : Recurso;

        internal abstract OdooModel<T> MakeProjectModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project) where T : Entity;

        internal abstract OdooModel<T> MakePurchaseOrderModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project) where T : Entity;

        /// <summary>
        /// Limited to Requisicion subclasses; for such entities the base model's GetCuentaEdc
        /// resolves the account through a single contract unless the requisition is an advance.
        /// </summary>
        internal abstract OdooModel<T> MakePurchaseRequisition<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto proyecto)
            where T : Requisicion;

        internal abstract OdooModel<T> MakeStockPickingModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto proyecto) where T : Entity;

        /// <summary>
        /// Stock moves take no project, unlike the stock picking model above.
        /// </summary>
        internal abstract OdooModel<T> MakeStockMoveModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId) where T : MovimientoDeBodega;

        /// <summary>
        /// The warehouse is built from the project itself, since T must be a CProyecto, so no
        /// separate project argument is passed.
        /// </summary>
        internal abstract OdooModel<T> MakeWarehouseModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId) where T : CProyecto;
    }
}
