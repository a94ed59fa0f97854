/*
 * Builds the vendor-bill payload sent to Odoo for one payable entity, reusing the field names and
 * line helpers inherited from InvoiceBuilderV13. GetInvoiceArgs first fills the header fields. It
 * then picks a line helper by the entity's runtime type, and finally wraps each line as an XML-RPC
 * create command under the invoice-lines field.
 */
using System;
using System.Collections.Generic;
using CookComputing.XmlRpc;
using JalreRex.Commons.Localization;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Odoo.Trece;
using ConsumoPagableDto = Opus.Control.Odoo.Interfaces.ConsumoPagableDto;

namespace Opus.Control.Odoo.Catorce
{
    class InvoiceBuilderV14 : InvoiceBuilderV13
    {
        public InvoiceBuilderV14(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project, ICultureFormat format) : base(context, odoo, companyId, currencyId, project, format)
        {
        }

        /// <summary>
        /// Key under which GetInvoiceArgs writes the document kind "in_invoice".
        /// </summary>
        protected override string TypeField => "move_type";

        /// <summary>
        /// Genera un objeto de invoice con la forma esperada por <see cref="OdooService"/>.
        /// </summary>
        /// <param name="entidad">Para determinar de que tipo se obtendrán los datos.</param>
        /// /// <param name="purchaseOrder">De donde obtener los datos de la requisición.</param>
        /// <returns>Dictionary<string, object></returns>
        public override Dictionary<string, object> GetInvoiceArgs(EntidadPagable entidad, PurchaseOrderDto purchaseOrder, string paymentType, int accountExpenseId, int accountAnalyticAccountId,
            int productTemplateId, int taxId, int analyticTagId, decimal quantity, string unitOfMeasure, int partnerId)
        {
            // One date is computed once and reused for the accounting, invoice and due dates, so
            // the bill falls due on the day it is dated.
            var odooDate = GetDocumentDate(entidad);

            var code = GetContractCode(entidad);
            // Origin falls back to the name looked up for id 0 when no purchase order is given.
            // The estimate reference joins contract code and entity key with a bar, e.g. code
            // "C-01" and key "E3" give "C-01|E3".
            var invoiceArgs = new Dictionary<string, object>
            {
                [DateField] = odooDate,
                [DateInvoiceField] = odooDate,
                [DateDueField] = odooDate,
                [TypeField] = "in_invoice",
                [JournalIdField] = GetJournalId(),
                [CompanyIdField] = CompanyId,
                [CurrencyIdField] = CurrencyId,
                [PartnerIdField] = partnerId,
                [OriginField] = GetPurchaseOrderName(purchaseOrder?.Id ?? 0),
                [OpusProjectNameField] = Project.Nombre,
                [OpusEstimateField] = $"{code}|{entidad.Clave}",
                [OpusDocumentField] = code,
                [OpusPaymentField] = paymentType
            };

            // Generar los items de acuerdo al tipo.
            var lineArgs = new List<Dictionary<string, object>>();

            // Type pattern: http://www.codeproject.com/Articles/2268/Item-Type-Dependent-Behaviors-via
            switch (entidad)
            {
                // An entity of any other type matches no case, so lineArgs stays empty and the
                // invoice is sent with no lines.
                case EstimacionPorPagar estimate:
                    lineArgs = GetEstimateLines(estimate, accountExpenseId, accountAnalyticAccountId, productTemplateId, taxId, analyticTagId, quantity, odooDate, unitOfMeasure, purchaseOrder);
                    break;

                // Advance lines receive no expense account or product template; only the estimate
                // and consumption helpers take those ids.
                case ComponenteAnticipo advance:
                    lineArgs = GetAdvanceLines(advance, accountAnalyticAccountId, taxId, analyticTagId, quantity, odooDate, unitOfMeasure, purchaseOrder);
                    break;

                case ConsumoPagableDto consumption:
                    lineArgs = GetConsumptionLineArgs(consumption, accountExpenseId, accountAnalyticAccountId, productTemplateId, taxId, analyticTagId, quantity, odooDate, unitOfMeasure, purchaseOrder);
                    break;
            }

            // Listado de comandos que representan las líneas de detalle.
            var result = new object[lineArgs.Count];
            // Each line becomes the triple (0, 0, values), the Odoo one2many command that creates
            // a new line record. Copying into XmlRpcStruct lets the XML-RPC library serialise the
            // values as a struct.
            for (var i = 0; i < lineArgs.Count; i++)
            {
                // Cada item de argumentos se transforma en un diccionario
                var item = new XmlRpcStruct();
                foreach (var pair in lineArgs[i])
                {
                    item.Add(pair.Key, pair.Value);
                }

                // Agregar la tupla de comandos.
                result[i] = new object[] { 0, 0, item };
            }

            // Assigned after the loop so the header carries the finished command array; with no
            // lines this is an empty array.
            invoiceArgs[InvoiceLineIds] = result;

            return invoiceArgs;
        }

    }
}
