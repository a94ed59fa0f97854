/*
 * Sends an Opus material requisition to Odoo as one outgoing stock.picking, with one stock.move
 * line for each requested resource. Insert first resolves the project's analytic account, the
 * outgoing operation type, the warehouse stock location and the customer destination. It then asks
 * BuildStockMoves for the move values, which first creates any resources that are still missing in
 * Odoo. Finally it sends the picking and its lines in a single create call. The warehouse id is
 * cached in Project.IdentificadoresOdoo under "ProjectWarehouseId" by GetStockPickingTypeIdByCode
 * and read by GetStockLocationId, so those two calls must run in that order.
 */
using JalreRex.Infraestructura.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Comunes;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain;
using Opus.Control.Domain.Requisiciones;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Model
{
    internal class OdooRequisicionStockPickingModel : OdooModel<Domain.Requisiciones.Requisicion>
    {
        /// <summary>
        /// Message used when an insert is attempted for a requisition that already carries an Odoo
        /// id.
        /// </summary>
        private const string DocumentInOdooMsg = "La requisición ya existe en Odoo.";
        private const string StockPickingNameTemplate = "{0}/OUT/{1}";
        private const string StockLocationModelName = "stock.location";
        private const string StockWarehouseModelName = "stock.warehouse";
        private const string CustomerStockLocationName = "customer";

        /// <summary>
        /// The project is kept for the whole lifetime of the model. Its name, analytic data and
        /// cached warehouse id feed every lookup made here.
        /// </summary>
        internal OdooRequisicionStockPickingModel(ProjectDataContext context, OdooService odoo, int companyId,
            int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId)
        {
            Project = project;
        }

        protected override string ModelName => "stock.picking";

        private CProyecto Project { get; }

        /// <summary>
        /// Odoo picking type codes. Only the outgoing code is used by Insert.
        /// </summary>
        internal string StockPickingCodeIncoming => "incoming";

        internal string StockPickingCodeOutgoing => "outgoing";

        #region IMPORT FIELDS

        protected virtual string StockPickingNameField => "name";

        protected virtual string StockPickingOriginField => "origin";

        protected virtual string StockPickingMoveTypeField => "move_type";

        protected virtual string StockPickingScheduledDateField => "scheduled_date";

        protected virtual string StockPickingDateField => "date";

        protected virtual string StockPickingLocationIdField => "location_id";

        protected virtual string StockPickingLocationDestIdField => "location_dest_id";

        protected virtual string StockPickingPickingTypeIdField => "picking_type_id";

        protected virtual string StockPickingCompanyIdField => "company_id";

        protected virtual string StockPickingIsLockedField => "is_locked";

        protected virtual string StockPickingOpusProjectNameField => "proyecto_opus";

        protected virtual string StockPickingMoveLinesField => "move_lines";

        protected virtual string StockPickingClientSystemField => "client_system";

        protected virtual string StockMoveNameField => "name";

        protected virtual string StockMoveDateField => "date";

        protected virtual string StockMoveCompanyIdField => "company_id";

        protected virtual string StockMoveDateExpectedField => "date_expected";

        protected virtual string StockMoveProductIdField => "product_id";

        protected virtual string StockMoveProductUomQtyField => "product_uom_qty";

        protected virtual string StockMoveProductUomField => "product_uom";

        protected virtual string StockMoveLocationIdField => "location_id";

        protected virtual string StockMoveLocationDestIdField => "location_dest_id";

        protected virtual string StockMoveProcureMethodField => "procure_method";

        protected virtual string StockMovePickingTypeIdField => "picking_type_id";

        protected virtual string StockMoveAccountAnalyticIdField => "account_analytic_id";

        protected virtual string StockMoveProcureMethodMakeToStockValue => "make_to_stock";

        protected virtual string StockWarehouseIdField => "id";

        protected virtual string StockWarehouseLotStockIdField => "lot_stock_id";

        protected virtual string StockWarehouseCompanyIdField => "company_id";

        protected virtual string StockWarehouseNameField => "name";

        protected virtual string StockPickingTypeCodeField => "code";

        protected virtual string StockLocationUsageField => "usage";

        #endregion IMPORT FIELDS

        /// <summary>
        /// Returns the id of the new stock.picking. A null requisition returns 0 and nothing is
        /// sent to Odoo.
        /// </summary>
        internal override int Insert(Domain.Requisiciones.Requisicion entity)
        {
            if (entity == null)
            {
                return 0;
            }

            // A requisition whose IdOdoo is already set is rejected, so the same requisition
            // cannot be created twice in Odoo.
            AssertionConcern.AssertArgumentEquals(entity.IdOdoo, 0, DocumentInOdooMsg);

            // The cost account of the requisition is resolved against the project, and it is then
            // mapped to an Odoo analytic account that is attached to each move.
            var costAccount = GetCuentaEdc(Project, entity);

            var accountAnalyticAccountId = GetAccountAnalyticAccountId(Project, costAccount); // Cuenta analitica
            // This lookup may fill the project's "ProjectWarehouseId", which GetStockLocationId
            // below reads, so it runs first.
            var pickingTypeId = GetStockPickingTypeIdByCode(StockPickingCodeOutgoing); // Tipo de operación
            var stockLocationId = GetStockLocationId(); // Ubicación física
            // Takes the first stock.location whose usage is "customer"; goods leave the project
            // warehouse toward that location.
            var destinationLocationId = GetStockLocationIdByUsage(CustomerStockLocationName); // Ubicaciones de destino

            // With project name "Torre" and requisition key "R-12", the picking is named
            // "Torre/OUT/R-12".
            var stockPickingName = string.Format(StockPickingNameTemplate, Project.Nombre, entity.Clave);

            var odooValues = new Dictionary<string, object>
            {
                {StockPickingNameField, stockPickingName},
                {StockPickingOriginField, "Solicitud OPUS " + entity.Clave},
                {StockPickingMoveTypeField, "direct"},
                {StockPickingScheduledDateField, OdooDateTime.ToOdooDate(entity.FechaEnObra)},
                {StockPickingDateField, OdooDateTime.ToOdooDate(entity.Fecha)},
                {StockPickingLocationIdField, stockLocationId},
                {StockPickingLocationDestIdField, destinationLocationId},
                {StockPickingPickingTypeIdField, pickingTypeId},
                {StockPickingCompanyIdField, CompanyId},
                {StockPickingIsLockedField, false},
                {StockPickingOpusProjectNameField, Project.Nombre}
            };

            // The picking and all of its moves share the same source location, destination and
            // operation type.
            var stockMoveValues = BuildStockMoves(entity, stockLocationId, destinationLocationId, pickingTypeId, accountAnalyticAccountId);
            // The array is sized to the number of built moves, and i fills it slot by slot in the
            // same order.
            var stockMoveLines = new object[stockMoveValues.Count];

            var i = 0;

            foreach (var productLine in stockMoveValues)
            {
                // Each move dictionary is copied into an XML-RPC struct so that it serializes as a
                // keyed record inside the nested array.
                var productLineData = new CookComputing.XmlRpc.XmlRpcStruct();

                foreach (var value in productLine)
                {
                    productLineData.Add(value.Key, value.Value);
                }

                // The triple (0, 0, values) is the Odoo one2many command that creates a new linked
                // record. Each move is therefore created together with the picking.
                stockMoveLines[i++] = new object[] { 0, 0, productLineData };
            }

            odooValues[StockPickingMoveLinesField] = stockMoveLines;

            // The picking values go out with a second dictionary that sets client_system to
            // "OPUS". It is passed as a separate argument, not as one of the record fields.
            return Odoo.CreateRecord(ModelName, odooValues, new Dictionary<string, object>{{StockPickingClientSystemField, "OPUS"} });
        }

        internal override void Delete(Domain.Requisiciones.Requisicion entity)
        {
            // A requisition that was never sent (IdOdoo 0) has nothing to remove in Odoo.
            if (entity.IdOdoo == 0) return;
            Odoo.Delete(ModelName, entity.IdOdoo);
        }

        /// <summary>
        /// Builds one stock.move dictionary for each requisition line that has a resource and a
        /// positive quantity. Resources not yet in Odoo are inserted first, because each move needs
        /// the product id derived from the resource's IdOdoo.
        /// </summary>
        private List<Dictionary<string, object>> BuildStockMoves(Domain.Requisiciones.Requisicion requision, int stockLocationId, int destinationLocationId, int pickingTypeId, int accountAnalyticAccountId)
        {
            var requisitionProducts = GetRequisitionProducts(requision);
            // Only lines with a resource that has no Odoo id yet are collected. These are the
            // products that must be created before any move can reference them.
            var productList = requisitionProducts.Where(c => c.Recurso != null && c.Recurso.IdOdoo == 0).Select(c => c.Recurso)
                .ToList();
            
            // InsertProducts writes the new Odoo ids back onto the resource objects. The loop
            // below reads those ids, so this call must come first.
            InsertProducts(productList);

            // Se realiza la consulta al modelo de la unidad de medida.
            var unitOfMeasureModel = GetUnitOfMeasureModel();

            // Se realiza la consulta al modelo del producto.
            var productModel = GetProductModel();

            var odooValuesList = new List<Dictionary<string, object>>();

            // Lines with no resource or with zero or negative requested quantity are left out, so a
            // request with no other lines yields a picking with no moves.
            foreach (var component in requisitionProducts.Where(c => c.Recurso != null && c.CantidadRequisitada > 0.0M))
            {
                // The requested quantity goes through Precision with the matrix decimal digits. It
                // is then converted to double, because the move quantity is sent as a floating
                // value.
                var quantity = component.CantidadRequisitada.Precision(DecimalFormat.MatrixDecimalDigits);
                var unitOfMeasureId = GetUnitOfMeasure(component.Recurso, productModel, unitOfMeasureModel);
                // The resource's Odoo id is the product template. The move needs the product
                // variant id, which is derived from that template.
                var productId = productModel.GetProductIdFromTemplate(component.Recurso.IdOdoo);

                var odooValues = new Dictionary<string, object>
                {
                    {StockMoveNameField, "[" + component.Recurso.Clave + "] " + component.Recurso.Descripcion},
                    {StockMoveDateField, OdooDateTime.ToOdooDate(requision.Fecha)},
                    {StockMoveCompanyIdField, CompanyId},
                    {StockMoveDateExpectedField, OdooDateTime.ToOdooDate(requision.FechaEnObra)},
                    {StockMoveProductIdField, productId},
                    {StockMoveProductUomQtyField, Convert.ToDouble(quantity)},
                    {StockMoveProductUomField, unitOfMeasureId},
                    {StockMoveLocationIdField, stockLocationId},
                    {StockMoveLocationDestIdField, destinationLocationId},
                    {StockMoveProcureMethodField, StockMoveProcureMethodMakeToStockValue},
                    {StockMovePickingTypeIdField, pickingTypeId}
                };

                // The analytic account is added only when one was found and the stock.move model
                // on the server has that field. Servers without it still accept the move. The
                // field check runs once per line.
                if (accountAnalyticAccountId > 0 && FieldExists("stock.move", StockMoveAccountAnalyticIdField))
                {
                    odooValues[StockMoveAccountAnalyticIdField] = accountAnalyticAccountId;
                }

                odooValuesList.Add(odooValues);
            }

            return odooValuesList;
        }

        /// <summary>
        /// Realiza una búsqueda para localizar la ubicación física de algún proyecto en Odoo.
        /// </summary>
        internal int GetStockLocationId()
        {
            // Stays 0 when no warehouse matches the cached id.
            var locarionId = 0;

            var queryCondition = new object[]
            {
                StockWarehouseIdField,
                "=",
                Project.IdentificadoresOdoo["ProjectWarehouseId"]
            };

            // Reads lot_stock_id from the warehouse whose id is cached under "ProjectWarehouseId".
            // That key must already be set, which GetStockPickingTypeIdByCode takes care of.
            foreach (var record in Odoo.SearchRead(StockWarehouseModelName, new List<object[]>{queryCondition}, new[] { StockWarehouseLotStockIdField }))
            {
                // A many2one field is read as an array of id and display name; element 0 is the
                // location id. When several records are returned, the last one wins.
                locarionId = (int)((object[])record[StockWarehouseLotStockIdField])[0];
            }

            return locarionId;
        }

        /// <summary>
        /// Returns the first picking type of the project warehouse that has the given code, or 0
        /// when none matches.
        /// </summary>
        internal int GetStockPickingTypeIdByCode(string code)
        {
            // On the first call for a project, the warehouse is found by company and project name
            // and its id is cached on the project. Later calls, and GetStockLocationId, reuse that
            // cached id.
            if (!Project.IdentificadoresOdoo.ContainsKey("ProjectWarehouseId"))
            {
                var query1 = new List<object[]> {
                        new object[] { StockWarehouseCompanyIdField, "=", CompanyId },
                        new object[] { StockWarehouseNameField, "=", Project.Nombre }
                    };

                // Takes the first matching warehouse.
                var projectWarehouseId = Odoo.Search(StockWarehouseModelName, query1)[0];
                Project.IdentificadoresOdoo["ProjectWarehouseId"] = projectWarehouseId;
            }
            var query = new List<object[]>
            {
                new object[]{StockPickingTypeWarehouseIdField, "=", Project.IdentificadoresOdoo["ProjectWarehouseId"]},
                new object[]{StockPickingTypeCodeField , "=", code},
            };
            var results = Odoo.Search(StockPickingTypeModelName, query);
            if (results.Length == 0) return 0;
            return results[0];
        }

        /// <summary>
        /// A fresh product model is created on each call, sharing this model's context, service,
        /// company and currency. The method is virtual so that subclasses can supply a different
        /// model.
        /// </summary>
        protected virtual OdooProductModel GetProductModel()
        {
            return new OdooProductModel(Context, Odoo, CompanyId, CurrencyId);
        }

        protected virtual OdooUnitOfMeasureModel GetUnitOfMeasureModel()
        {
            return new OdooUnitOfMeasureModel(Context, Odoo, CompanyId, CurrencyId);
        }

        /// <summary>
        /// Inserta productos en Odoo.
        /// Utiliza el modelo de productos para insertar los productos.
        /// </summary>
        /// <param name="productList"></param>
        private void InsertProducts(IList<Domain.Recursos.Recurso> productList)
        {
            // A single product model serves every insert in this batch.
            var productModel = GetProductModel();

            foreach (var product in productList)
            {
                // If the same resource object appears twice in the list, the second pass skips it,
                // because the first insert has already set its IdOdoo.
                if (product.IdOdoo != 0) continue;
                product.IdOdoo = productModel.Insert(product);
            }
        }

        /// <summary>
        /// Returns the id of the first stock.location with the given usage.
        /// </summary>
        private int GetStockLocationIdByUsage(string stockLocationUsage)
        {
            var queryCondition = new object[]
            {
                StockLocationUsageField,
                "=",
                stockLocationUsage
            };
            return Odoo.Search(StockLocationModelName, new List<object[]>{queryCondition})[0];
        }
    }
}
