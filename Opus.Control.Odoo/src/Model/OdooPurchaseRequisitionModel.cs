/*
 * Creates an ERP purchase.requisition from a project requisition, with one line per requisitioned
 * resource. Insert checks that the requisition type is accepted and that the requisition was not
 * sent before. It then ensures the cost-structure account has an analytic account id, builds the
 * lines, and sends the header and its lines in a single create call. Resources are inserted or
 * updated as ERP products along the way, and their ERP ids are written back onto the resource
 * objects. Delete removes the ERP record only when the requisition holds an id.
 */
using JalreRex.Infraestructura.Common;
using CookComputing.XmlRpc;
using JalreRex.Commons;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Requisiciones;
using Opus.Control.Odoo.Interfaces;
using System.Collections.Generic;
using System;

namespace Opus.Control.Odoo.Model
{
    internal class OdooPurchaseRequisitionModel : OdooModel<Requisicion>
    {
        private const string DocumentInOdooMsg = "La requisición ya existe en Odoo.";
        private const string InvalidRequisitionTypeMsg = "La interfaz OPUS - Odoo solo soporta requisiciones de contratos y de aditivas";

        internal OdooPurchaseRequisitionModel(ProjectDataContext contex, OdooService odoo, int companyId, int currencyId, CProyecto proyecto)
            : base(contex, odoo, companyId, currencyId)
        {
            Project = proyecto;
        }

        protected override string ModelName { get { return "purchase.requisition"; } }
        /// <summary>
        /// Supplies the origin text, the project filter value and the warehouse id for the header,
        /// and is passed to the picking-type helper model.
        /// </summary>
        protected CProyecto Project { get; }
        protected virtual string CompanyIdField { get { return "company_id"; } }
        protected virtual string CurrencyIdField { get { return "currency_id"; } }
        protected virtual string AccountAnalyticIdField { get { return "account_analytic_id"; } }
        protected virtual string OriginField { get { return "origin"; } }
        protected virtual string OrderingDateField { get { return "ordering_date"; } }
        protected virtual string ScheduleDateField { get { return "schedule_date"; } }
        protected virtual string WarehouseIdField { get { return "warehouse_id"; } }
        protected virtual string PickingTypeIdField { get { return "picking_type_id"; } }
        protected virtual string DescriptionField { get { return "description"; } }

        /// <summary>
        /// Custom header fields that carry the requisition's Ordenes value and the project name.
        /// </summary>
        protected virtual string OpusContractField { get { return "contrato_opus"; } }
        protected virtual string OpusProjectNameField { get { return "proyecto_opus"; } }

        protected virtual string LineIdsField { get { return "line_ids"; } }
        protected virtual string DisplayNameField { get { return "display_name"; } }
        protected virtual string ProductIdField { get { return "product_id"; } }
        protected virtual string ProductUomIdField { get { return "product_uom_id"; } }
        protected virtual string ProductQtyField { get { return "product_qty"; } }
        protected virtual string PriceUnitField { get { return "price_unit"; } }
        protected virtual string ProductQtyOpusField { get { return "product_qty_opus"; } }
        protected virtual string PriceUnitOpusField { get { return "price_unit_opus"; } }

        /// <summary>
        /// Returns the id of the new ERP requisition.
        /// </summary>
        internal override int Insert(Requisicion entity)
        {
            // Four requisition types are accepted: Contrato, Aditivas, OrdenDeCambio and
            // SobreEscalacion. Any other type throws before anything is sent.
            if (entity.TipoDeRequisicion != TipoDeRequisicion.Contrato && entity.TipoDeRequisicion != TipoDeRequisicion.Aditivas
                && entity.TipoDeRequisicion != TipoDeRequisicion.OrdenDeCambio && entity.TipoDeRequisicion != TipoDeRequisicion.SobreEscalacion)
                throw new InvalidOperationException(InvalidRequisitionTypeMsg);
            // A non-zero IdOdoo means the requisition was already sent, so the assertion stops a
            // second record from being created.
            AssertionConcern.AssertArgumentEquals(entity.IdOdoo, 0, DocumentInOdooMsg);
            // The cost-structure account's analytic account id goes on the header and on every
            // line. It is looked up here when the account has none yet.
            var edc = GetCuentaEdc(Project, entity);
            if (edc == null || edc.IdOdoo == 0) {
                edc.IdOdoo = GetAccountAnalyticAccountId(Project, edc);
            }
            var lines = MakeDetailLines(entity, edc);
            return Insert(entity, edc, lines);
        }

        /// <summary>
        /// Only a requisition that holds an ERP id triggers a delete call. Its IdOdoo is not reset
        /// here.
        /// </summary>
        internal override void Delete(Requisicion entity)
        {
            if(entity.IdOdoo != 0) {
                Odoo.Delete(ModelName, entity.IdOdoo);
            }
        }

        /// <summary>
        /// Both helpers get this model's Language, so product and unit names are handled in the
        /// same language as the requisition.
        /// </summary>
        protected virtual OdooProductModel GetProductModel()
        {
            return new OdooProductModel(Context, Odoo, CompanyId, CurrencyId) { Language = Language };
        }

        protected virtual OdooUnitOfMeasureModel GetUnitOfMeasureModel()
        {
            return new OdooUnitOfMeasureModel(Context, Odoo, CompanyId, CurrencyId) { Language = Language };
        }


        /// <summary>
        /// Builds one line per requisitioned component and skips those with no resource or whose
        /// quantity rounds to 0 at matrix precision. For example, with 2 matrix digits, 0.004
        /// rounds to 0 and is dropped. New resources are inserted; existing ones are updated so the ERP product
        /// matches the current data.
        /// </summary>
        protected virtual List<Dictionary<string, object>> MakeDetailLines(Requisicion requisicion, CuentaEDC edc)
        {
            var components = GetRequisitionProducts(requisicion);
            var productModel = GetProductModel();
            var unitOfMeasureModel = GetUnitOfMeasureModel();
            var lines = new List<Dictionary<string, object>>();
            foreach (var component in components) {
                if (component.Recurso == null || component.CantidadRequisitada.Precision(DecimalFormat.MatrixDecimalDigits) == 0)
                    continue;
                if (component.Recurso.IdOdoo == 0) {
                    component.Recurso.IdOdoo = productModel.Insert(component.Recurso);
                }
                else {
                    productModel.Update(component.Recurso);
                }
                // The unit is resolved after the product is inserted or updated, so it comes from
                // the resource's current data.
                var unitOfMeasureId = GetUnitOfMeasure(component.Recurso, productModel, unitOfMeasureModel);
                // Recurso.IdOdoo is treated as a template id and resolved to the product id that
                // the line references.
                var productId = productModel.GetProductIdFromTemplate(component.Recurso.IdOdoo);
                // Double quotes are stripped from the description before it is sent. Quantity and
                // price are rounded and sent twice, in the standard fields and in the Opus fields.
                var line = new Dictionary<string, object>()
                {
                    { CompanyIdField, CompanyId },
                    { DisplayNameField, component.Recurso.Descripcion.Replace("\"", string.Empty) },
                    { ProductIdField, productId },
                    { ProductUomIdField, unitOfMeasureId },
                    { ProductQtyField, Convert.ToDouble(component.CantidadRequisitada.Precision(DecimalFormat.MatrixDecimalDigits)) },
                    { PriceUnitField, Convert.ToDouble(component.Recurso.CostoPlaneacion.Precision(DecimalFormat.CurrencyDecimalDigits)) },
                    { ScheduleDateField, OdooDateTime.ToOdooDate(requisicion.FechaEnObra) },
                    { AccountAnalyticIdField, edc.IdOdoo },
                    { ProductQtyOpusField, Convert.ToDouble(component.CantidadRequisitada.Precision(DecimalFormat.MatrixDecimalDigits)) },
                    { PriceUnitOpusField, Convert.ToDouble(component.Recurso.CostoPlaneacion.Precision(DecimalFormat.CurrencyDecimalDigits)) },
                };
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>
        /// Builds the header from the requisition and the project, attaches the prepared lines, and
        /// creates everything with one call.
        /// </summary>
        protected virtual int Insert(Requisicion requisicion, CuentaEDC edc, List<Dictionary<string, object>> lines)
        {
            var pickingTypeId = GetPickingTypeInId();
            var purchaseOrder = new Dictionary<string, object>()
            {
                { CompanyIdField, CompanyId },
                { CurrencyIdField, CurrencyId },
                { OriginField, Project.Nombre + " - " + requisicion.Clave },
                { OrderingDateField, OdooDateTime.ToOdooDate(requisicion.Fecha) },
                { ScheduleDateField, OdooDateTime.ToOdooDate(requisicion.FechaEnObra) },
                { AccountAnalyticIdField, edc.IdOdoo },
                { WarehouseIdField, Project.IdentificadoresOdoo["ProjectWarehouseId"] },
                { PickingTypeIdField, pickingTypeId },
                { DescriptionField, requisicion.Observaciones },
                { OpusContractField, requisicion.Ordenes },
                { OpusProjectNameField, Project.Nombre },
            };
            // Each line dictionary is copied into an XmlRpcStruct so the XML-RPC library
            // serializes it as a struct.
            var structArray = new object[lines.Count];
            int index = 0;
            foreach (var line in lines) {
                var rpcStruct = new XmlRpcStruct();
                foreach (var pair in line) {
                    rpcStruct.Add(pair.Key, pair.Value);
                }
                // Each line is wrapped in a one2many create command (0, 0, values). For example,
                // two lines produce an array of two entries, each holding 0, 0 and its struct.
                structArray[index++] = new object[] { 0, 0, rpcStruct };
            }

            // Attaching the commands to line_ids makes the ERP create the lines together with the
            // header.
            purchaseOrder[LineIdsField] = structArray;
            // Returns the value CreateRecord yields for the new requisition.
            return Odoo.CreateRecord(ModelName, purchaseOrder);
        }
        /// <summary>
        /// Looks up the incoming picking type through the stock picking helper model, using its
        /// StockPickingCodeIncoming code.
        /// </summary>
        protected virtual int GetPickingTypeInId()
        {
            var model = new OdooRequisicionStockPickingModel(Context, Odoo, CompanyId, CurrencyId, Project);
            return model.GetStockPickingTypeIdByCode(model.StockPickingCodeIncoming);
        }
    }
}
