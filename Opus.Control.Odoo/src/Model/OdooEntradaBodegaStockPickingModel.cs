/*
 * Fetches completed outgoing Odoo stock pickings for the current project that have not yet been
 * flagged as sent to Opus, and sets that flag afterwards. GetRecords first finds the outgoing
 * picking type of the project's warehouse and fails if there is none. It then search-reads the
 * pickings matching every filter and copies each record into a string-keyed dictionary. Calling
 * Update for an imported document sets the flag, so later GetRecords calls no longer return it.
 */
using JalreRex.Infraestructura.Common;
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Aplicacion.Services.EstructuraDeCostos;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    internal class OdooEntradaBodegaStockPickingModel : OdooModel<DocumentoDeBodega>
    {
        internal OdooEntradaBodegaStockPickingModel(ProjectDataContext context, OdooService odoo, int companyId,
            int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId)
        {
            Project = project;
        }

        /// <summary>
        /// The field and model names are virtual so that a subclass can map them to other Odoo
        /// fields.
        /// </summary>
        protected override string ModelName => "stock.picking";

        protected virtual string StateField => "state";
        protected virtual string CompanyIdField => "company_id";
        protected virtual string SentToOpusField => "enviado_a_opus";
        protected virtual string OpusProjectNameField => "proyecto_opus";
        protected virtual string NameField => "name";
        protected virtual string CreateDateField => "create_date";
        protected virtual string OpusCodeField => "clave_opus";
        protected virtual string OpusDocumentField => "documento_opus";
        protected virtual string PickingTypeIdField => "picking_type_id";
        protected virtual string PickingTypeModel => StockPickingTypeModelName;
        protected virtual string WarehouseIdField => "warehouse_id";
        protected virtual string CodeField => "code";

        private CProyecto Project { get; }

        internal override List<Dictionary<string, object>> GetRecords()
        {
            // The picking-type id limits the search to the warehouse's outgoing pickings; a result
            // of 0 means the warehouse has none configured.
            var pickingTypeId = GetOutgoingPickingType();
            AssertionConcern.AssertArgumentNotEquals(pickingTypeId, 0,
                "No fue posible realizar la acción solicitada:\nEl almacén de Odoo no tiene configuradas las salidas de almacén.");

            // An Odoo domain given as a plain list combines its conditions with AND, so a picking
            // must match all five.
            var criteria = new List<object[]>
            {
                new object[] {StateField, "=", "done"},
                new object[] {CompanyIdField, "=", CompanyId},
                new object[] {SentToOpusField, "=", false},
                new object[] {OpusProjectNameField, "=", Project.Nombre},
                new object[] {PickingTypeIdField, "=", pickingTypeId}
            };
            // Only the name, creation date and the two Opus reference fields are read for each
            // picking.
            var fields = new[]
            {
                NameField,
                CreateDateField,
                OpusCodeField,
                OpusDocumentField
            };

            var result = Odoo.SearchRead(ModelName, criteria, fields);
            var odooRecords = new List<Dictionary<string, object>>();
            foreach (var record in result)
            {
                var dictionary = new Dictionary<string, object>();
                foreach (var kvp in record)
                {
                    // SearchRead returns object keys, and these are converted to strings with
                    // ToString for callers.
                    dictionary[kvp.Key.ToString()] = kvp.Value;
                }

                odooRecords.Add(dictionary);
            }

            return odooRecords;
        }

        internal override void Update(DocumentoDeBodega entity)
        {
            // Setting the flag to true takes the picking out of the SentToOpusField = false filter
            // in GetRecords.
            Odoo.Update(ModelName, entity.IdOdoo, new Dictionary<string, object> {{SentToOpusField, true}});
        }

        private int GetOutgoingPickingType()
        {
            // The warehouse id comes from the project's "ProjectWarehouseId" identifier, and
            // "outgoing" selects delivery-type operations.
            var criteria = new List<object[]>
        {
            new object[] {WarehouseIdField, "=", Project.IdentificadoresOdoo["ProjectWarehouseId"]},
            new object[] {CodeField, "=", "outgoing"}
        };

            var result = Odoo.Search(PickingTypeModel, criteria);
            // A null or empty search result becomes 0, which GetRecords treats as a configuration
            // error.
            if (result == null || result.Length == 0)
            {
                return 0;
            }

            // When several outgoing types match, the first id returned is used.
            return result[0];
        }
    }
}
