/*
 * Makes sure an Odoo stock.warehouse exists for a project and returns its id. Insert first tries
 * the warehouse id cached in the project's IdentificadoresOdoo, then searches by company and the
 * project's Odoo name. Only when both fail does it check that a "Physical Locations"
 * stock.location exists, and then it creates the warehouse. The returned id is not written back to
 * the project here.
 */
using JalreRex.Infraestructura.Common;
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    internal class OdooWarehouseModel : OdooModel<CProyecto>
    {
        private const string PhysicalLocationNotFoundMsg = "No se encuentro la ubicación [Ubicaciones físicas] en Odoo.";
        private const string StockLocationModelName = "stock.location";
        private const string PhysicalLocationTag = "Physical Locations";

        internal OdooWarehouseModel(ProjectDataContext context, OdooService odooInstance, int companyId,
            int currencyId) : base(context, odooInstance, companyId, currencyId)
        {
        }

        protected override string ModelName => "stock.warehouse";

        /// <summary>
        /// Crea un almacen en el sistema ODOO el cual se utilizará cuando exista una
        /// transacción relacionada con algún pedido o solicitud de compra por parte de un
        /// proyecto.
        /// </summary>
        /// <param name="project">Proyecto y sus datos generales</param>
        /// <returns>Identificador</returns>
        internal override int Insert(CProyecto project)
        {
            // Reuses an existing warehouse when one is found, so calling Insert again for the same
            // project does not create a duplicate.
            var warehouseId = GetWarehouseId(project);
            if (warehouseId == 0)
            {
                // Creation is refused with the not-found message when Odoo has no location named
                // "Physical Locations".
                AssertionConcern.AssertArgumentNotEquals(GetPhysicalLocationId(), 0, PhysicalLocationNotFoundMsg);
                warehouseId = CreateWarehouse(project);
            }

            return warehouseId;
        }

        /// <summary>
        /// A cached id counts only when it is above 0. A missing key or a 0 value falls through to
        /// the search.
        /// </summary>
        private int GetWarehouseId(CProyecto project)
        {
            if (project.IdentificadoresOdoo.ContainsKey("ProjectWarehouseId")
                && project.IdentificadoresOdoo["ProjectWarehouseId"] > 0)
            {
                return project.IdentificadoresOdoo["ProjectWarehouseId"];
            }

            // The search uses the same derived name that CreateWarehouse gives a new warehouse, so
            // a warehouse created earlier is found again by name.
            var warehouseName = GetProjectNameForOdoo(project);

            var queryCondition = new List<object[]>
            {
                new object[]
                {
                    "company_id",
                    "=",
                    CompanyId
                },
                new object[]
                {
                    "name",
                    "=",
                    warehouseName
                }
            };

            // Returns 0 when no warehouse of this company has that name.
            return Search(ModelName, queryCondition);
        }

        /// <summary>
        /// Returns the id of the stock.location named "Physical Locations", or 0 when there is
        /// none.
        /// </summary>
        private int GetPhysicalLocationId()
        {
            var queryCondition = new object[]
            {
                "name",
                "=",
                PhysicalLocationTag
            };

            return Search(StockLocationModelName, queryCondition);
        }

        private int CreateWarehouse(CProyecto proyecto)
        {
            var warehouseName = GetProjectNameForOdoo(proyecto);

            // The project's Odoo name is used as both the warehouse name and its code.
            var odooValues = new Dictionary<string, object>
            {
                {"name", warehouseName},
                {"company_id", CompanyId},
                {"code", warehouseName}
            };

            return Odoo.CreateRecord(ModelName, odooValues);
        }
    }
}
