/*
 * Builds the concrete Odoo model object for each kind of record and passes every model the same
 * data context, Odoo service, company id and currency id, plus the project where that model's
 * constructor takes one. Callers reach it through the inherited factory methods with a type
 * argument T. Some methods choose among several models by T's simple name, and the rest build one
 * fixed model whatever T is. Every result is cast with as, so a model that is not an OdooModel<T>
 * comes back as null instead of throwing.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Once
{
	internal class OdooOnceFactory : OdooModelFactory
	{
		/// <summary>
		/// No project is passed here; the model gets only the context, service, company and
		/// currency.
		/// </summary>
		internal override OdooModel<T> MakeAccountAnalyticAccountModel<T>(ProjectDataContext contex, OdooService odoo, int companyId,
			int currencyId)
		{
			return new OdooProjectAccountAnalyticAccountModel(contex, odoo, companyId, currencyId) as OdooModel<T>;
		}

		internal override OdooModel<T> MakeInvoiceModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId,
			Domain.Proyecto.CProyecto project)
		{
			// Matching uses Type.Name, which carries no namespace, so any type named
			// EstimacionPorPagar selects OdooEstimacionInvoiceModel no matter where it is
			// declared.
			switch (typeof(T).Name)
			{
				case "EstimacionPorPagar":
					return new OdooEstimacionInvoiceModel(context, odoo, companyId, currencyId, project) as OdooModel<T>;
				case "ComponenteAnticipo":
					return new OdooAnticipoInvoiceModel(context, odoo, companyId, currencyId, project) as OdooModel<T>;
				case "CantidadesDeConsumo":
					return new OdooConsumoInvoiceModel(context, odoo, companyId, currencyId, project) as OdooModel<T>;
				default:
					// The message format comes from the base class and is filled with the type
					// name, so an unlisted T fails here rather than returning null.
					throw new System.InvalidOperationException(string.Format(NotSupportedTypeMsg, typeof(T).Name));
			}
		}

		internal override OdooModel<T> MakePaymentModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId,
			Domain.Proyecto.CProyecto project)
		{
			// T does not choose the model: every T gets OdooPaymentModel, and the cast gives null
			// unless that model is an OdooModel<T>.
			return new OdooPaymentModel(context, odoo, companyId, currencyId, project) as OdooModel<T>;
		}

		internal override OdooModel<T> MakeProjectModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId,
			Domain.Proyecto.CProyecto project)
		{
			switch (typeof(T).Name)
			{
				case "CProyecto":
					// Unlike the VariablesValorGanado branch, this branch leaves the project
					// argument unused.
					return new OdooProjectModel(context, service, companyId, currencyId) as OdooModel<T>;
				case "VariablesValorGanado":
					return new OdooValorGanadoProjectModel(context, service, companyId, currencyId, project) as OdooModel<T>;
				default:
					throw new System.InvalidOperationException(string.Format(NotSupportedTypeMsg, typeof(T).Name));
			}
		}

		internal override OdooModel<T> MakePurchaseOrderModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId,
			Domain.Proyecto.CProyecto project)
		{
			// Contrato and OrdenDeCambio both map to purchase order models, each with its own
			// class.
			switch (typeof(T).Name)
			{
				case "Contrato":
					return new OdooContratoPurchaseOrderModel(context, odoo, companyId, currencyId, project) as OdooModel<T>;
				case "OrdenDeCambio":
					return new OdooOrdenDeCambioPurchaseOrderModel(context, odoo, companyId, currencyId, project) as OdooModel<T>;
				default:
					throw new System.InvalidOperationException(string.Format(NotSupportedTypeMsg, typeof(T).Name));
			}
		}

		internal override OdooModel<T> MakeProductModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId)
		{
			return new OdooProductModel(context, service, companyId, currencyId) as OdooModel<T>;
		}

		internal override OdooModel<T> MakePurchaseRequisition<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId,
			Domain.Proyecto.CProyecto proyecto)
		{
			return new OdooPurchaseRequisitionModel(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
		}

		internal override OdooModel<T> MakeStockPickingModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId,
			Domain.Proyecto.CProyecto proyecto)
		{
			// Requisicion and DocumentoDeBodega each map to their own stock picking model; any
			// other type name throws.
			switch (typeof(T).Name)
			{
				case "Requisicion":
					return new OdooRequisicionStockPickingModel(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
				case "DocumentoDeBodega":
					return new OdooEntradaBodegaStockPickingModel(context, odoo, companyId, currencyId, proyecto) as OdooModel<T>;
				default:
					throw new System.InvalidOperationException(string.Format(NotSupportedTypeMsg, typeof(T).Name));
			}
		}

		internal override OdooModel<T> MakeStockMoveModel<T>(ProjectDataContext context, OdooService odoo, int companyId, int currencyId)
		{
			// As with payments, the model is fixed and the project is not taken, so T only affects
			// the cast.
			return new OdooStockMoveModel(context, odoo, companyId, currencyId) as OdooModel<T>;
		}

		internal override OdooModel<T> MakeWarehouseModel<T>(ProjectDataContext context, OdooService service, int companyId, int currencyId)
		{
			return new OdooWarehouseModel(context, service, companyId, currencyId) as OdooModel<T>;
		}
	}
}
