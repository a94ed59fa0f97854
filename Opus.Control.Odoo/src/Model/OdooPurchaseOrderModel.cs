/*
 * Provides the shared base for models that send contracts to the ERP as purchase.order records. A
 * derived model supplies the contract state and sets PurchaseOrderBuilder. The base then finds an
 * existing order either from the entity's cached IdOdoo or by searching on company, currency,
 * contract key and project name. Order lines are built by GetPurchaseOrderLineValues, which
 * creates or looks up units of measure and products through helper models and can add an analytic
 * tag and a tax as replace commands. Classifications are mapped to ERP products on first use, and
 * the resulting id is saved back to the project database.
 */
using JalreRex.Infraestructura.Common;
using CookComputing.XmlRpc;
using JalreRex.Commons;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;
using System;
using System.Collections.Generic;

namespace Opus.Control.Odoo.Model
{
    internal abstract class OdooPurchaseOrderModel<T> : OdooModel<T> where T : Entity
    {
        protected const string PurchaseOrderExistsMsg =
            "El contrato ya existe en Odoo.";
        /// <summary>
        /// A composite format string: {0} receives the contract type the interface rejects.
        /// </summary>
        protected const string NotSupportedTypeMsg =
            "La interfaz con Odoo no soporta contratos de tipo {0}";
        protected const string ClassificationNotAssignedMsg =
            "No es posible enviar el contrato a Odoo:\n" +
            "El contraIdOdooto no tiene asignada una clasificación.";
        protected const string ItDoesNotExistsInOdooMsg =
            "No es posible cancelar el documento ya que no existe en Odoo.";
        protected const string StatusIsNotCancelMsg =
            "El contrato no está asociado a un pedido de compra de Odoo.";
        protected const string NullProjectReferenceMsg =
            "No se a asociado un proyecto al proceso.";
        protected abstract string GetEstadoContrato(T entity);
        /// <summary>
        /// Must be set by the derived model before GetPurchaseOrderId runs a search, because the
        /// contract and project filter field names come from the builder.
        /// </summary>
        protected IPurchaseOrderBuilder PurchaseOrderBuilder { get; set; }
        protected OdooPurchaseOrderModel(ProjectDataContext context,
            OdooService odooService, int companyId, int currencyId, CProyecto project)
            : base(context, odooService, companyId, currencyId)
        {
            Project = project;
        }

        #region properties

        /// <summary>
        /// Every ERP field name below is virtual, so a derived model can map any of them to a
        /// different field without changing the code that builds requests.
        /// </summary>
        protected override string ModelName { get { return "purchase.order"; } }
        protected virtual string IdField { get { return "id"; } }
        protected virtual string CompanyIdField { get { return "company_id"; } }
        protected virtual string CurrencyIdField { get { return "currency_id"; } }
        protected virtual string DateOrderField { get { return "date_order"; } }
        protected virtual string DatePlannedField { get { return "date_planned"; } }
        protected virtual string PickingTypeIdField { get { return "picking_type_id"; } }
        protected virtual string StateField { get { return "state"; } }
        protected virtual string NameField { get { return "name"; } }
        protected virtual string NotesField { get { return "notes"; } }

        protected virtual string PartnerIdField { get { return "partner_id"; } }
        protected virtual string AmountTotalField { get { return "amount_total"; } }
        protected virtual string AmountUntaxedField { get { return "amount_untaxed"; } }
        protected virtual string OriginField { get { return "origin"; } }

        protected virtual string OrderLineField { get { return "order_line"; } }
        protected virtual string LinerDateField { get { return "date_order"; } }
        protected virtual string LineDatePlannedField { get { return "date_planned"; } }
        protected virtual string LineAccountAnalyticAccountId { get { return "account_analytic_id"; } }
        protected virtual string LineProductIdField { get { return "product_id"; } }
        protected virtual string LineProductQtyField { get { return "product_qty"; } }
        protected virtual string LineNameField { get { return "name"; } }
        protected virtual string LinePriceUnitField { get { return "price_unit"; } }
        protected virtual string LineProductUomField { get { return "product_uom"; } }
        protected virtual string LineStateField { get { return "state"; } }
        /// <summary>
        /// Custom line fields that receive the same rounded quantity and price as the standard
        /// quantity and price fields.
        /// </summary>
        protected virtual string LineProductQtyOpusField { get { return "product_qty_opus"; } }
        protected virtual string LinePriceUnitOpusField { get { return "price_unit_opus"; } }
        protected virtual string LineAnalyticTagIdsField { get { return "analytic_tag_ids"; } }
        protected virtual string LineTaxesIdField { get { return "taxes_id"; } }



        /// <summary>
        /// OdooStateCancel excludes cancelled orders from the search. OdooLineStateDraft is the
        /// state written on every new line.
        /// </summary>
        protected virtual string OdooStateCancel { get { return "cancel"; } }
        protected virtual string OdooLineStateDraft { get { return "draft"; } }


        /// <summary>
        /// Its Nombre is a search filter, and it is passed to the partner helper model.
        /// </summary>
        internal CProyecto Project { get; }

        #endregion


        #region Internals
        /// <summary>
        /// Resolves the ERP order id for a contract. It uses the id stored on the entity when there
        /// is one, and otherwise searches the ERP. Entities that do not implement IOdooObject are
        /// rejected.
        /// </summary>
        internal int GetPurchaseOrderId(T entity)
        {
            if (entity is IOdooObject) {
                var odooObject = (entity as IOdooObject);
                // An IdOdoo of 0 means the entity has not been linked yet, so the method falls
                // through to a search.
                if(odooObject.IdOdoo != 0) {
                    return odooObject.IdOdoo;
                }
                var model = ModelName;
                var parameters = new List<object[]>();
                parameters.Add(new object[] { CompanyIdField, "=", CompanyId });
                parameters.Add(new object[] { CurrencyIdField, "=", CurrencyId });
                // The contract key and the project name together narrow the match to this contract
                // within this project.
                parameters.Add(new object[] { PurchaseOrderBuilder.OpusContractField, "=", entity.Clave });
                parameters.Add(new object[] { PurchaseOrderBuilder.OpusProjectNameField, "=", Project.Nombre });
                // Cancelled orders are skipped, so a cancelled earlier order for the same contract
                // is never returned as the current one.
                parameters.Add(new object[] { StateField, "!=", OdooStateCancel });
                // The search result is returned as the id; no result is cached on the entity here.
                return Search(model, parameters);
            }
            throw new ArgumentException("El tipo entity no está soportado en la interfaz con Odoo.");
        }

        /// <summary>
        /// An id of 0 means there is no ERP record, so the call is skipped silently instead of
        /// sending an update.
        /// </summary>
        internal override void Update(int id, Dictionary<string, object> values)
        {
            if(id != 0) {
                Odoo.Update(ModelName, id, values);
            }
        }

        /// <summary>
        /// Reads only the name field of one order. The result is an empty string when no record
        /// comes back or the field is absent.
        /// </summary>
        internal string GetPurchaseOrderName(int purchaseOrderId)
        {
            var parameters = new[] { NameField };
            var result = Odoo.Read(ModelName, new[] { purchaseOrderId }, parameters);
            var name = string.Empty;
            if(result.Count > 0) {
                var dictionary = result[0];
                if (dictionary.ContainsKey(NameField)) {
                    name = dictionary[NameField].ToString();
                }   
            }
            return name;
        }

        internal string GetPurchaseOrderNotes(int purchaseOrderId)
        {
            var notes = string.Empty;
            var parameters = new[] { NotesField };
            var result = Odoo.Read(ModelName, new[] { purchaseOrderId }, parameters);
            if (result.Count > 0) {
                var dictionary = result[0];
                // The string check leaves notes empty for non-string values, such as the boolean
                // false the ERP sends for an empty text field, which ToString would otherwise turn
                // into text.
                if (dictionary.ContainsKey(NotesField) && dictionary[NotesField] is string) {
                    notes = dictionary[NotesField].ToString();
                }
            }
            return notes;
        }
        #endregion

        /// <summary>
        /// Delegates to the partner model's Insert and returns the partner id it yields.
        /// </summary>
        protected virtual int GetPartnerId(Contratista contratista)
        {
            var model = new OdooPartnerModel(Context, Odoo, CompanyId, CurrencyId, Project);
            return model.Insert(contratista);
        }

        /// <summary>
        /// Builds the value dictionary for one purchase order line. The unit of measure is resolved
        /// by name through Insert, and the product template id is turned into the product id that
        /// the line references.
        /// </summary>
        protected Dictionary<string, object> GetPurchaseOrderLineValues(DateTime date, int accountAnalyticAccountId,
            int productTemplateId, decimal quantity, string productName, decimal priceUnit,
            string unitOfMeasure, int accountAnalyticTagId, int taxId)
        {
            var unitOfMeasureModel = GetUnitOfMeasureModel();
            var unitOfMeasureId = unitOfMeasureModel.Insert(unitOfMeasure);

            var formattedDate = OdooDateTime.ToOdooDate(date);
            var productModel = GetProductModel();
            var productId = productModel.GetProductIdFromTemplate(productTemplateId);

            // Quantity is rounded to matrix digits and price to currency digits before the
            // conversion to double. XML-RPC carries floating-point numbers, not decimals. The same
            // rounded values go into both the standard fields and the Opus fields.
            var prams = new Dictionary<string, object>()
            {
                { LinerDateField, formattedDate },
                { LineDatePlannedField, formattedDate },
                { LineAccountAnalyticAccountId, accountAnalyticAccountId },
                { LineProductIdField, productId },
                { LineProductQtyField, Convert.ToDouble(quantity.Precision(DecimalFormat.MatrixDecimalDigits)) },
                { LineNameField, productName },
                { LinePriceUnitField, Convert.ToDouble(priceUnit.Precision(DecimalFormat.CurrencyDecimalDigits)) },
                { LineProductUomField, unitOfMeasureId },
                { LineStateField, OdooLineStateDraft },
                // campos opus
                { LineProductQtyOpusField, Convert.ToDouble(quantity.Precision(DecimalFormat.MatrixDecimalDigits)) },
                { LinePriceUnitOpusField, Convert.ToDouble(priceUnit.Precision(DecimalFormat.CurrencyDecimalDigits)) },
            };

            // Zero or a negative value means there is no tag or tax, so the key is left out and no
            // many2many command is sent. For example, with taxId 0 the dictionary has no taxes_id
            // entry.
            if (accountAnalyticTagId > 0) {
                AddAnalyticTag(prams, accountAnalyticTagId);
            }
            if (taxId > 0) {
                AddTaxes(prams, taxId);
            }

            return prams;
        }


        protected virtual void AddAnalyticTag(Dictionary<string, object> prams, int accountAnalyticTagId)
        {
            // A many2many command tuple for the ERP. The nested list holds the tag id that
            // replaces the current tags.
            prams[LineAnalyticTagIdsField] = new object[] { new object[] { 6, 0, new object[] { accountAnalyticTagId } } };
        }

        //Taxes

        protected virtual void AddTaxes(Dictionary<string, object> prams, int taxId)
        {
            // Uses the same replace command as AddAnalyticTag, so the line's taxes become exactly
            // this one tax id.
            prams[LineTaxesIdField] = new object[] { new object[] { 6, 0, new object[] { taxId } } };
        }

        /// <summary>
        /// Both helper factories are virtual so a derived model can substitute its own unit or
        /// product model. Each call creates a new instance.
        /// </summary>
        protected virtual OdooUnitOfMeasureModel GetUnitOfMeasureModel()
        {
            return new OdooUnitOfMeasureModel(Context, Odoo, CompanyId, CurrencyId);
        }

        protected virtual OdooProductModel GetProductModel()
        {
            return new OdooProductModel(Context, Odoo, CompanyId, CurrencyId);
        }

        /// <summary>
        /// Returns the ERP product template id for a classification and creates that product the
        /// first time it is needed.
        /// </summary>
        protected virtual int GetClassificationMappedProductTemplateId(int clasificacionId)
        {
            using (var session = Context.SessionProvider.OpenSession()) {
                var clasificacion = session.Get<Clasificacion>(clasificacionId);
                if (clasificacion != null) {
                    // An IdOdoo of 0 marks a classification that has no ERP product yet. The new
                    // id is stored so that later calls reuse it instead of creating another
                    // product.
                    if (clasificacion.IdOdoo == 0) {
                        clasificacion.IdOdoo = GetProductModel().InsertClassficationProduct(clasificacion);
                        session.Save(clasificacion);
                        // The flush runs inside the using block so the new IdOdoo is written
                        // before the session is disposed.
                        session.Flush();
                    }
                    return clasificacion.IdOdoo;
                }
            }

            // Reached only when no classification exists with that id. Callers get 0.
            return 0;
        }

    }

}
