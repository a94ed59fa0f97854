/*
 * Turns the products of a requisition into line field maps for an Odoo purchase requisition,
 * overriding Catorce.PurchaseRequisition. Each product whose rounded requested quantity is not
 * zero is first inserted into or updated in Odoo. Its unit of measure and product id are then
 * resolved. The line is put wholly on the analytic account of the cost-structure account. The
 * class also overrides how that analytic account id is obtained, using EdcAccountAnalyticAccount.
 */
using System.Collections.Generic;
using CookComputing.XmlRpc;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Requisiciones;
using Opus.Control.Odoo.Catorce;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Dieciseis
{
    class PurchaseRequisition : Catorce.PurchaseRequisition
    {
        internal PurchaseRequisition(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project) 
            : base(context, service, companyId, currencyId, project)
        {
        }

        protected override List<Dictionary<string, object>> MakeDetailLines(Requisicion requisicion, CuentaEDC edc)
        {
            var products = GetRequisitionProducts(requisicion);
            var productsModel = GetProductModel();
            var unitOfMeasureModel = GetUnitOfMeasureModel();

            // Products skipped for a zero rounded quantity add no line, so the result can be
            // empty.
            var lines = new List<Dictionary<string, object>>();
            foreach (var component in products)
            {
                //Check quantity
                if (component.CantidadRequisitada.Precision(DecimalFormat.MatrixDecimalDigits) == decimal.Zero) continue;

                //Check product
                if (component.Recurso.IdOdoo == 0)
                {
                    // The id returned by Insert is stored on the resource, so a later line with
                    // the same resource takes the update branch instead of inserting again.
                    component.Recurso.IdOdoo = productsModel.Insert(component.Recurso);
                }
                else
                {
                    // Resources that already have an Odoo id are updated each time they appear, so
                    // a resource on two lines is updated twice.
                    productsModel.Update(component.Recurso);
                }

                var unitOfMeasureId = GetUnitOfMeasure(component.Recurso, productsModel, unitOfMeasureModel);
                // This runs after the insert or update above, so IdOdoo is set before it is used
                // to look up the product id the line sends.
                var productId = productsModel.GetProductIdFromTemplate(component.Recurso.IdOdoo);

                //asociación
                var aa = new XmlRpcStruct();
                // The whole line goes to the edc account: an IdOdoo of 7 gives {"7": 100.0}.
                aa.Add(edc.IdOdoo.ToString(), (double) 100);
                
                // Double quotes are stripped from the description, and quantity and planning cost
                // are rounded the same way in the standard and the Opus fields, so both pairs
                // carry equal values.
                var detail = new Dictionary<string, object>
                             {
                                 {CompanyIdField, CompanyId},
                                 {DisplayNameField, ((Entity) component.Recurso).Descripcion.Replace("\"", string.Empty)},
                                 {ProductIdField, productId},
                                 {ProductUomIdField, unitOfMeasureId},
                                 {ProductQtyField, (double) component.CantidadRequisitada.Precision(DecimalFormat.MatrixDecimalDigits)},
                                 {PriceUnitField, (double) component.Recurso.CostoPlaneacion.Precision(DecimalFormat.CurrencyDecimalDigits)},
                                 {ScheduleDateField, OdooDateTime.ToOdooDate(requisicion.FechaEnObra)},
                                 {"analytic_distribution", aa},
                                 {ProductQtyOpusField, (double) component.CantidadRequisitada.Precision(DecimalFormat.MatrixDecimalDigits)},
                                 {PriceUnitOpusField, (double) component.Recurso.CostoPlaneacion.Precision(DecimalFormat.CurrencyDecimalDigits)}
                             };
                lines.Add(detail);

            }
            return lines;
        }

        protected override int GetAccountAnalyticAccountId(CProyecto project, CuentaEDC edc)
        {
            // A new EdcAccountAnalyticAccount is built on each call, and whatever its Insert
            // returns for the edc is used as the account id.
            return new EdcAccountAnalyticAccount(Context, Odoo, CompanyId, CurrencyId, project).Insert(edc);
        }
    }
}
