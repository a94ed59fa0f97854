/*
 * Reads payments from Odoo's account.payment model through server-side methods and writes back a
 * sent flag. GetRecords gathers one invoice's payments; when the first method returns none, it
 * falls back to a second method by order account. For each payment it picks the amount according
 * to the invoice and company currencies. GetProcessedPayments asks for the processed payments of
 * this company and project. BuildResult turns each returned struct into a dictionary with Spanish
 * keys, and identifies each payment by its document joined with its payment type. Update writes
 * back only the sent flag.
 */
using JalreRex.Infraestructura.Common;
using System;
using System.Collections.Generic;
using CookComputing.XmlRpc;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
	internal class OdooPaymentModel : OdooModel<Pago>
	{        
		internal OdooPaymentModel(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
			: base(context, odoo, companyId, currencyId)
		{
            Project = project;
		}

        protected override string ModelName { get { return "account.payment"; } }
        protected virtual string CompanyIdParamName { get { return "company_id"; } }
        protected virtual string ProjectNameParamName { get { return "project_name"; } }
        protected virtual string PaymentDateField { get { return "payment_date"; } }
        protected virtual string PaymentNameField { get { return "payment_name"; } }
        protected virtual string PaymentInvoiceNumberField { get { return "invoice_number"; } }
        protected virtual string PaymentIdField { get { return "payment_id"; } }
        protected virtual string PaymentAmountField { get { return "payment_amount"; } }
        protected virtual string OpusEstimateCodeField { get { return "estimacion_opus"; } }
        protected virtual string SentToOpusField { get { return "enviado_a_opus"; } }
        protected virtual string OpusDocumentField { get { return "documento_opus"; } }
        protected virtual string OpusPaymentTypeField { get { return "pago_opus"; } }
        protected virtual string PaymentStateField { get { return "payment_state"; } }
        protected virtual string GetProcessedPaymentsQueryName { get { return "get_opus_processed_payments"; } }
        protected virtual string PaymentsIdsParamName { get { return "ids"; } }
        protected virtual string GetPaymentsForInvoiceMethod { get { return "get_payments_for_invoice"; } }
        protected virtual string GetPaymentsByOrderAccountMethod { get { return "get_payments_for_invoice_by_order_account"; } }
        protected virtual string InvoiceIdField { get { return "invoice_id"; } }
        protected virtual string InvoiceNumberField { get { return "invoice_number"; } }
        protected virtual string InvoiceCurrencyIdField { get { return "invoice_currency_id"; } }
        protected virtual string InvoiceOpusPaymentTypeField { get { return "opus_payment_type"; } }
        protected virtual string DebitsAmountField { get { return "debits_amount"; } }
        protected virtual string DebitsAmountCurrencyField { get { return "debits_amount_currency"; } }
        protected virtual string DebitsCurrencyIdField { get { return "debits_currency_id"; } }
        protected virtual string CompanyCurrencyIdField { get { return "company_currency_id"; } }

        private CProyecto Project { get; }

        /// <summary>
        /// A first result that is not an object array gives an empty list. Only an empty array
        /// triggers the fallback call, and a null fallback counts as no records. Each element must
        /// be an XmlRpcStruct and both currency ids must be ints, or the casts throw.
        /// </summary>
        internal override List<Dictionary<string, object>> GetRecords(int idOdoo)
        {
            List<Dictionary<string, object>> values = new List<Dictionary<string, object>>();
            var parametros = new Dictionary<string, object>()
            {
                { InvoiceIdField, idOdoo }
            };
            object[] odooRegisters = Odoo.Execute(ModelName, GetPaymentsForInvoiceMethod, parametros) as object[];
            if(odooRegisters != null)
            {
                if(odooRegisters.Length == 0)
                {
                    var data = Odoo.Execute(ModelName, GetPaymentsByOrderAccountMethod, parametros);
                    odooRegisters = data == null ? new object[] { } : data as object[];
                }
                
                foreach (XmlRpcStruct register in odooRegisters)
                {
                    int invoiceCurrencyId = (int) register[InvoiceCurrencyIdField];
                    int companyCurrencyId = (int) register[CompanyCurrencyIdField];
			
                    Dictionary<string, object> inv = new Dictionary<string, object>()
                    {
                        { InvoiceNumberField, register[InvoiceNumberField] },
                        { InvoiceOpusPaymentTypeField, register[InvoiceOpusPaymentTypeField] },
                        { PaymentDateField, register[PaymentDateField] },
                        { PaymentNameField, register[PaymentNameField] },
                        { PaymentIdField, register[PaymentIdField] },
                        { "payment_amount", invoiceCurrencyId == companyCurrencyId ? register[DebitsAmountField] : register[DebitsAmountCurrencyField] },
                        { PaymentStateField, register[PaymentStateField] },
                        { DebitsCurrencyIdField, register[DebitsCurrencyIdField] }
                    };
                    values.Add(inv);
                }
            }
           
            return values;
        }

        /// <summary>
        /// Only the sent-to-Opus flag is written, taken from MarcarComoEnviado; no other payment
        /// field is changed.
        /// </summary>
        internal override void Update(Pago entity)
        {
            Dictionary<string, object> data = new Dictionary<string, object>()
            {
                { SentToOpusField, entity.MarcarComoEnviado }
            };
            Odoo.Update(ModelName, entity.IdOdoo, data);
        }

        /// <summary>
        /// The query is scoped by company id and project name and limited to the given payment ids.
        /// </summary>
        internal override List<Dictionary<string, object>> GetProcessedPayments(object[] paymentsIds)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>() 
            {
                { CompanyIdParamName , CompanyId },
                { ProjectNameParamName , Project.Nombre },
                { PaymentsIdsParamName , paymentsIds }
            };
            object dataSet = Odoo.Execute(ModelName, GetProcessedPaymentsQueryName, parameters);
            return BuildResult<Dictionary<string, object>>(dataSet);
        }
        
        /// <summary>
        /// Anything other than an object array gives an empty list. Date, id and amount go through
        /// Convert, so a malformed value throws. The document key joins the trimmed document and
        /// the payment type with "|", for example "12|estimacion". A record is skipped only when
        /// both parts are empty and the key is just "|".
        /// </summary>
        protected virtual List<T> BuildResult<T>(object dataset) 
			where T : System.Collections.IDictionary, new()
        {
            List<T> values = new List<T>();
			
            if (dataset is object[] datos)
            {
                foreach (XmlRpcStruct record in datos)
                {
		    string tipoOdoo = GetTipoPago(record);
                    string document = GetDocumentoOpusValue(record, tipoOdoo).Trim() + "|" + tipoOdoo.Trim();
		    	
                    if (document != "|")
                    {	
                        T importe = new T
                        {
                            ["fecha"] = Convert.ToDateTime(record[PaymentDateField]),
                            ["tipo"] = tipoOdoo,
                            ["clave"] = record[PaymentNameField].ToString(),
                            ["factura_odoo"] = record[PaymentInvoiceNumberField].ToString(),
                            ["id_odoo"] = Convert.ToInt32(record[PaymentIdField]),
                            ["documento"] = document,
                            ["pago_total"] = Convert.ToDecimal(record[PaymentAmountField]),
                            ["estatus_pago"] = record[PaymentStateField].ToString()
                        };
						
                        values.Add(importe);
			    }
                }
            }
            return values;
        }
        
        /// <summary>
        /// Estimates and advances ("estimacion", "anticipo") take their document from the
        /// estimate-code field. Every other type reads the general document field.
        /// </summary>
        private string GetDocumentoOpusValue(XmlRpcStruct record, string tipoPago)
        {
            string opusDocument;
            if(tipoPago.Equals("estimacion") || tipoPago.Equals("anticipo") )
            {
                opusDocument = record[OpusEstimateCodeField].ToString();    
            }
            else
            {
                opusDocument = record[OpusDocumentField].ToString();
            }
            
            return opusDocument;
        }
        
        /// <summary>
        /// An empty type or exactly "consumo" becomes "contrato", so both are grouped with contract
        /// payments. Other values are only trimmed. Because the comparison runs before trimming,
        /// "consumo " with a trailing space comes out as "consumo".
        /// </summary>
        private string GetTipoPago(XmlRpcStruct record)
        {
            string tipoPago = record[OpusPaymentTypeField].ToString();
            if (string.IsNullOrEmpty(tipoPago))
            {
                tipoPago = "contrato";
            }
            else if (tipoPago.Equals("consumo"))
            {
                tipoPago = "contrato";
            }
            return tipoPago.Trim();
        }
    }
}
