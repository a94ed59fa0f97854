/*
 * Builds an Odoo purchase requisition from a Requisicion and sends it in a single create call with
 * its lines nested inside. It extends the Doce version and swaps in this namespace's field names,
 * product model and incoming picking type. Header values come from the requisition and the
 * project. Each prepared line dictionary is turned into an XML-RPC struct and wrapped in an Odoo
 * one2many create command.
 */
using System.Collections.Generic;
using CookComputing.XmlRpc;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using Opus.Control.Odoo.Model;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Requisiciones;

namespace Opus.Control.Odoo.Trece
{
    internal class PurchaseRequisition: Doce.PurchaseRequisition
    {
        internal PurchaseRequisition(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project) : base(context, service, companyId, currencyId, project)
        { }

        /// <summary>
        /// Field that receives requisicion.Ordenes in Insert.
        /// </summary>
        protected override string OpusContractField => "opus_contract_code";

        protected override string OpusProjectNameField => "opus_project_name";

        protected override OdooProductModel GetProductModel()
        {
            return new Product(Context, Odoo, CompanyId, CurrencyId);
        }

        /// <summary>
        /// The edc argument is not read here; the header uses only the requisition, the project and
        /// the company and currency ids.
        /// </summary>
        protected override int Insert(Requisicion requisicion, CuentaEDC edc, List<Dictionary<string, object>> lines)
        {
            // The incoming picking type is looked up through a fresh RequisicionStockPicking,
            // which means a call to Odoo on every insert.
            var pickingTypeInId = GetPickingTypeInId();
            var values = new Dictionary<string, object>
            {
                [CompanyIdField] = CompanyId,
                [CurrencyIdField] = CurrencyId,
                [OriginField] = Project.Nombre + " - " + ((Entity)requisicion).Clave,
                [OrderingDateField] = OdooDateTime.ToOdooDate(requisicion.Fecha),
                [ScheduleDateField] = OdooDateTime.ToOdooDate(requisicion.FechaEnObra),
                [WarehouseIdField] = Project.IdentificadoresOdoo["ProjectWarehouseId"],
                [PickingTypeIdField] = pickingTypeInId,
                [DescriptionField] = requisicion.Observaciones,
                [OpusContractField] = requisicion.Ordenes,
                [OpusProjectNameField] = Project.Nombre
            };

            var ids = new object[lines.Count];
            var cont = 0;
            foreach (var line in lines)
            {
                // Copies each line into an XmlRpcStruct so that it is serialized as an XML-RPC
                // struct.
                var xmlStruct = new XmlRpcStruct();
                foreach (var pair in line)
                {
                    xmlStruct.Add(pair.Key, pair.Value);
                }

                // In Odoo's one2many command format, (0, 0, values) creates a new line record that
                // is linked to the parent being created.
                ids[cont++] = new object[]{0, 0, xmlStruct};
            }

            values[LineIdsField] = ids;

            // Returns the id Odoo assigns to the new requisition.
            return Odoo.CreateRecord(ModelName, values);
        }

        protected override int GetPickingTypeInId()
        {
            var requisicionStockPicking = new RequisicionStockPicking(Context, Odoo, CompanyId, CurrencyId, Project);
            return requisicionStockPicking.GetStockPickingTypeIdByCode(requisicionStockPicking.StockPickingCodeIncoming);
        }
    }
}
