using System;
using System.Collections.Generic;
using System.Linq;
using Opus.Control.Aplicacion.Services.Contratos;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Recursos;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Odoo.Model;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Rounding;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using CookComputing.XmlRpc;

namespace Opus.Control.Odoo.Once
{
    /// <summary>
    /// Responsable de crear un purchase order para las V11 de OPUS.
    /// </summary>
    public class PurchaseOrderBuilderV11 : IPurchaseOrderBuilder
    {
        #region Constantes.
        // Mensajes de excepciones.

        /// <summary>
        /// Mensaje en caso de que el tipo de documento no es válido.
        /// </summary>
        protected const string NotSupportedTypeMsg = "La interfaz con Odoo no soporta contratos de tipo {0}";
        #endregion Constantes.

        #region Propiedades.

        /// <summary>
        /// El campo en OPUS de la clave del contrato.
        /// </summary>
        public virtual string OpusContractField => "contrato_opus";

        /// <summary>
        /// El campo en OPUS del nombre del proyecto.
        /// </summary>
        public virtual string OpusProjectNameField => "proyecto_opus";

        /// <summary>
        /// Tipo de contrato.
        /// </summary>
        public virtual string OpusContractTypeField => "contrato_tipo";

        /// <summary>
        /// Estado del documento.
        /// </summary>
        public virtual string OpusStateField => "opus_state";

        /// <summary>
        /// En OPUS el campo del monto del anticipo.
        /// </summary>
        public virtual string OpusAdvanceAmountField => "contrato_monto_anticipo";

        /// <summary>
        /// En OPUS el campo del porcentaje de amortización del anticipo.
        /// </summary>
        public virtual string OpusAdvancePercentField => "contrato_porcentaje_anticipo";

        /// <summary>
        /// En OPUS el campo de la clave del anticipo.
        /// </summary>
        public virtual string OpusAdvanceCodeField => "clave_anticipo_opus";        

        /// <summary>
        /// Producto anticipo.
        /// </summary>
        public virtual string OpusAdvanceProductField => "producto_anticipo_opus";

        /// <summary>
        /// El estado del contrato por validar.
        /// </summary>
        public virtual string OdooContractStateToValidate => "PorValidar";

        /// <summary>
        /// El estado del contrato en curso.
        /// </summary>
        public virtual string OdooContractStateInProgress => "EnCurso";

        /// <summary>
        /// El estado del contrato finiquitado.
        /// </summary>
        public virtual string OdooContractStateTerminated => "Finiquitado";

        /// <summary>
        /// El estado del contrato cancelado.
        /// </summary>
        public virtual string OdooContractStateCancelled => "Cancelado";

        /// <summary>
        /// Estado línea draft.
        /// </summary>
        public virtual string OdooLineStateDraft => "draft";
        #endregion Propiedades.

        #region Propiedades protegidas.

        /// <summary>
        /// Contexto de computo.
        /// </summary>
        protected ProjectDataContext Context { get; }

        /// <summary>
        /// Interfaz con Odoo.
        /// </summary>
        protected OdooService Odoo { get; }

        /// <summary>
        /// Identificador de la empresa.
        /// </summary>
        protected int CompanyId { get; }

        /// <summary>
        /// Identificador de la divisa.
        /// </summary>
        protected int CurrencyId { get; }

        /// <summary>
        /// El proyecto.
        /// </summary>
        protected CProyecto Project { get; }

        /// <summary>
        /// Formatos de cultura.
        /// </summary>
        protected ICultureFormat Format { get; }

        /// <summary>
        /// Nombre del modelo.
        /// </summary>
        protected virtual string ModelName => "purchase.order";

        /// <summary>
        /// El campo en Odoo del identificador de la empresa.
        /// </summary>
        protected virtual string CompanyIdField => "company_id";

        /// <summary>
        /// El campo en Odoo del identificador de la moneda.
        /// </summary>
        protected virtual string CurrencyIdField => "currency_id";

        /// <summary>
        /// El campo en Odoo de la fecha del contrato.
        /// </summary>
        protected virtual string DateOrderField => "date_order";

        /// <summary>
        /// El campo en Odoo del la fecha de inicio del contrato.
        /// </summary>
        protected virtual string DatePlannedField => "date_planned";

        /// <summary>
        /// Campo picking type id.
        /// </summary>
        protected virtual string PickingTypeIdField => "picking_type_id";

        /// <summary>
        /// El campo en Odoo del estado del contrato.
        /// </summary>
        protected virtual string StateField => "state";

        /// <summary>
        /// El campo en Odoo de la descripci[on del contrato.
        /// </summary>
        protected virtual string NotesField => "notes";

        /// <summary>
        /// El campo en Odoo del proveedor del contrato.
        /// </summary>
        protected virtual string PartnerIdField => "partner_id";

        /// <summary>
        /// Campo de origen.
        /// </summary>
        protected virtual string OriginField => "origin";

        /// <summary>
        /// El campo en Odoo para las líneas del pedido.
        /// </summary>
        protected virtual string OrderLineField => "order_line";

        /// <summary>
        /// El campo en Odoo para la informaci[on del detalle de la fecha.
        /// </summary>
        protected virtual string LineDateField => "date_order";

        /// <summary>
        /// El campo en Odoo para la informaci[on del detalle de la fecha planeada.
        /// </summary>
        protected virtual string LineDatePlannedField => "date_planned";

        /// <summary>
        /// El campo en Odoo para el identificador de la cuenta analítica.
        /// </summary>
        protected virtual string LineAccountAnalyticAccountId => "account_analytic_id";

        /// <summary>
        /// El campo en Odoo para el identificador del producto de la línea.
        /// </summary>
        protected virtual string LineProductIdField => "product_id";

        /// <summary>
        /// El campo en Odoo para la información del detalle.
        /// </summary>
        protected virtual string LineProductQtyField => "product_qty";

        /// <summary>
        /// El campo en Odoo para el nombre del producto o descripción.
        /// </summary>
        protected virtual string LineNameField => "name";

        /// <summary>
        /// El campo en Odoo para la información del precio por unidad.
        /// </summary>
        protected virtual string LinePriceUnitField => "price_unit";

        /// <summary>
        /// Campo product uom id.
        /// </summary>
        protected virtual string LineProductUomField => "product_uom";

        /// <summary>
        /// Campo state.
        /// </summary>
        protected virtual string LineStateField => "state";

        /// <summary>
        /// Cantidad producto.
        /// </summary>
        protected virtual string LineProductQtyOpusField => "product_qty_opus";

        /// <summary>
        /// Precio por unidad.
        /// </summary>
        protected virtual string LinePriceUnitOpusField => "price_unit_opus";

        /// <summary>
        /// El campo en Odoo para los tags.
        /// </summary>
        protected virtual string LineAnalyticTagIdsField => "analytic_tag_ids";

        /// <summary>
        /// El campo en Odoo para los impuestos.
        /// </summary>
        protected virtual string LineTaxesIdField => "taxes_id";
        #endregion Propiedades protegidas.

        #region Constructores.

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context"> Contexto de datos. </param>
        /// <param name="odooService"> Interfaz con Odoo. </param>
        /// <param name="companyId"> Identificador de la empresa. </param>
        /// <param name="currencyId"> Identificador de la divisa. </param>
        /// <param name="project"> El proyecto. </param>
        /// <param name="format"> Formatos de cultura. </param>
        public PurchaseOrderBuilderV11(ProjectDataContext context, OdooService odooService, int companyId, int currencyId, CProyecto project, ICultureFormat format)
        {
            Context = context;
            Odoo = odooService;
            CompanyId = companyId;
            CurrencyId = currencyId;
            Project = project;
            Format = format;
        }
        #endregion Constructores.

        #region Métodos públicos.

        /// <summary>
        /// Construye los argumentos de un contrato.
        /// </summary>
        /// <param name="entity"> Contrato. </param>
        /// <param name="pickingTypeId"> Identificador tipo de pedido. </param>
        /// <param name="accountAnalyticAccountId"> Identificador de la cuenta de análisis analitico. </param>
        /// <param name="productTemplateId"> Identificador de la plantilla de producto. </param>
        /// <param name="quantity"> Cantidad. </param>
        /// <param name="unitOfMeasure"> Unidad de medida. </param>
        /// <param name="accountAnalyticTagId"> Identificador de la etiqueta. </param>
        /// <param name="taxId"> Identificador del impuesto. </param>
        /// <returns> Argumentos del contrato. </returns>
        public Dictionary<string, object> GetPurchaseOrderArgs(IPurchaseOrder entity, int pickingTypeId, int accountAnalyticAccountId, int productTemplateId, decimal quantity, string unitOfMeasure, int accountAnalyticTagId, int taxId )
        {
            // The Odoo order itself is always created as draft; the OPUS lifecycle travels
            // separately in opus_state, mapped from the contract status.
            var state = GetEstadoContrato(entity);
            // Line details are built before the header because for Obra contracts this step also
            // inserts or updates products in Odoo, so it has side effects even if the order is
            // never sent.
            var detail = GetDetailArgs(entity, accountAnalyticAccountId, productTemplateId, accountAnalyticTagId, taxId);

            var prams = new Dictionary<string, object>()
                            {
                                { CompanyIdField, CompanyId },
                                { CurrencyIdField, CurrencyId },
                                { DateOrderField, OdooDateTime.ToOdooDate(entity.Fecha) },
                                { DatePlannedField, OdooDateTime.ToOdooDate(entity.FechaInicio) },
                                { StateField, "draft" },
                                { NotesField, string.IsNullOrEmpty(entity.Descripcion) ? string.Empty : entity.Descripcion},
                                { PartnerIdField, entity.Contratista.IdOdoo },
                                { PickingTypeIdField, pickingTypeId }
                            };

            prams[OpusContractField] = entity.Clave;
            prams[OpusProjectNameField] = Project.Nombre;
            prams[OpusContractTypeField] = entity.TipoContrato.ToString();
            prams[OpusStateField] = state;
            // Origin reads like "Contrato OPUS: Torre A/C-001", the project name and contract key
            // joined by a slash.
            prams[OriginField] = "Contrato OPUS: " + Project.Nombre + "/" + entity.Clave;


            // Advance fields are only added when the contract has at least one advance component;
            // AddAdvanceInfo reads index 0 and would fail on an empty list.
            if (entity.ComponentesAnticipo.Count > 0)
            {
                AddAdvanceInfo(entity, prams);
            }

            // Each line becomes the Odoo one2many command (0, 0, values), which creates a new line
            // record together with the order.
            var details = new object[detail.Count];
            int idx = 0;

            foreach (var det in detail)
            {
                // Values are copied into an XmlRpcStruct because XML-RPC.NET serializes that type
                // as a struct; a plain dictionary inside an array is not mapped the same way.
                var nuevo = new XmlRpcStruct();
                foreach (var kvp in det)
                {
                    nuevo.Add(kvp.Key, kvp.Value);
                }

                details[idx++] = new object[] { 0, 0, nuevo };
            }

            prams.Add(OrderLineField, details);

            return prams;
        }

        /// <summary>
        /// Construye la información del purchase order line sin el purchase order.
        /// </summary>
        /// <param name="date"> Fecha. </param>
        /// <param name="accountAnalyticAccountId"> Cuenta de análisis analítico. </param>
        /// <param name="productTemplateId"> Template del producto. </param>
        /// <param name="productDescription"> Descripción del producto. </param>
        /// <param name="quantity"> Cantidad. </param>
        /// <param name="productPrice"> Precio del producto. </param>
        /// <param name="unitOfMeasure"> Unidad de medida. </param>
        /// <param name="accountAnalyticTagId"> Identificador de la etiqueta. </param>
        /// <param name="taxId"> Identificador del impuesto. </param>
        /// <returns> Diccionario. </returns>
        public Dictionary<string, object> BuildPurchaseOrderLine(DateTime date, int accountAnalyticAccountId, int productTemplateId, string productDescription, decimal quantity, decimal productPrice, string unitOfMeasure, int accountAnalyticTagId, int taxId)
        {
            // This inserts the unit of measure when it is missing, so building a line can create
            // records in Odoo.
            var unitOfMeasureId = GetUnitOfMeasureId(unitOfMeasure);
            var fecha = OdooDateTime.ToOdooDate(date);
            var productId = GetProductIdFromTemplate(productTemplateId);

            var prams = new Dictionary<string, object>()
                            {
                                {LineDateField, fecha},
                                {LineDatePlannedField, fecha},
                                {LineProductIdField, productId },
                                {LineAccountAnalyticAccountId, accountAnalyticAccountId},
                                {LineProductQtyField, Convert.ToDouble(quantity.Precision(Format.MatrixDecimalDigits))},
                                {LineNameField, productDescription},
                                {LinePriceUnitField, Convert.ToDouble(productPrice.Precision(Format.CurrencyDecimalDigits))},
                                {LineProductUomField, unitOfMeasureId},
                                {LineProductQtyOpusField, Convert.ToDouble(quantity.Precision(Format.MatrixDecimalDigits))},
                                {LinePriceUnitOpusField, Convert.ToDouble(productPrice.Precision(Format.CurrencyDecimalDigits))}
                            };

            AddAnalyticTag(prams, accountAnalyticTagId);
            AddTax(prams, taxId);
            return prams;
        }
        #endregion Métodos públicos.

        #region Métodos protegidos.

        /// <summary>
        /// Agrega la información del anticipo.
        /// </summary>
        protected virtual void AddAdvanceInfo(IPurchaseOrder entity, Dictionary<string, object> prams)
        {
            // The advance amount is the sum of all advance components, for example 1000.004 plus
            // 500 with 2 currency digits gives 1500.0.
            var anticipoAmount = Convert.ToDouble(entity.ComponentesAnticipo.Sum(x => x.Monto).Precision(Format.CurrencyDecimalDigits));
            // The amortization percent is only sent when the contract has exactly one component;
            // it checks Componentes, not ComponentesAnticipo, and otherwise sends 0.
            var porcentajeAmortAnt = entity.Componentes.Count == 1 ? entity.ComponentesAnticipo[0].PorcentajeDeAmortizacion.Precision(Format.PercentDecimalDigits) : decimal.Zero;

            prams.Add(OpusAdvanceAmountField, anticipoAmount);
            prams.Add(OpusAdvancePercentField, Convert.ToDouble(porcentajeAmortAnt));
            prams.Add(OpusAdvanceCodeField, entity.ComponentesAnticipo[0].Clave);
            // The project must hold an "ANTICIPO" key in IdentificadoresOdoo, or the dictionary
            // lookup throws.
            prams.Add(OpusAdvanceProductField, Project.IdentificadoresOdoo["ANTICIPO"]);
        }

        /// <summary>
        /// Obtiene el identificador del producto de la template que se pasa.
        /// </summary>
        protected virtual int GetProductIdFromTemplate(int productTemplateId)
        {
            var model = new OdooProductModel(Context, Odoo, CompanyId, CurrencyId);
            return model.GetProductIdFromTemplate(productTemplateId);
        }

        /// <summary>
        /// Obtiene el identificador de la unidad de medida.
        /// </summary>
        protected virtual int GetUnitOfMeasureId(string unit)
        {
            var model = new OdooUnitOfMeasureModel(Context, Odoo, CompanyId, CurrencyId);
            return model.Insert(unit);
        }

        /// <summary>
        /// Agrega los productos al repositorio para almacenar los cambios.
        /// </summary>
        protected virtual void AddProducts(List<RecursoPerseguido> perseguidos)
        {
            // Tracked entries with no resource are skipped, so they never get an Odoo product.
            var resources = perseguidos.Where(p => p.Recurso != null).Select(p => p.Recurso).ToList();

            if (resources.Count > 0)
            {
                var itemModel = new OdooProductModel(Context, Odoo, CompanyId, CurrencyId);

                foreach (var item in resources)
                {
                    // An IdOdoo of 0 means the product is not yet in Odoo; the new id is written
                    // back to the resource so the following line lookup uses it.
                    if (item.IdOdoo == 0)
                    {
                        item.IdOdoo = itemModel.Insert(item);
                    }
                    else
                    {
                        itemModel.Update(item);
                    }
                }
            }
        }

        /// <summary>
        /// Agrega la etiqueta analítica al diccionario.
        /// </summary>
        protected virtual void AddAnalyticTag(Dictionary<string, object> purchaseOrderLine, int accountAnalyticTagId)
        {
            // Ids of 0 or less mean no tag, and the field is then left out entirely.
            if (accountAnalyticTagId > 0)
            {
                // This uses the Odoo many2many command (6, 0, ids), which replaces the whole set
                // of tags with the given list.
                purchaseOrderLine[LineAnalyticTagIdsField] = new object[] { new object[] { 6, 0, new object[] { accountAnalyticTagId } } };
            }
        }

        /// <summary>
        /// Agrega el impuesto al diccionario.
        /// </summary>
        protected virtual void AddTax(Dictionary<string, object> purchaseOrderLine, int taxId)
        {
            // A tax id of 0 or less leaves the line without a taxes_id field, so Odoo applies no
            // tax set from here.
            if (taxId > 0)
            {
                purchaseOrderLine[LineTaxesIdField] = new object[] { new object[] { 6, 0, new object[] { taxId } } };
            }
        }
        #endregion Métodos protegidos.

        #region Métodos privados.
        private List<Dictionary<string, object>> GetDetailArgs(IPurchaseOrder entity, int accountAnalyticAccountId, int productTemplateId, int accountAnalyticTagId, int taxId)
        {
            var prams = new List<Dictionary<string, object>>();

            // Every flat-amount contract type becomes a single line with quantity 1 at the
            // contract total; only Obra is broken down per resource.
            switch (entity.TipoContrato)
            {
                case TipoContrato.Servicio:
                case TipoContrato.Suministro:
                case TipoContrato.ConceptoGeneral:
                case TipoContrato.Destajo:
                case TipoContrato.Subcontrato:
                    {
                        // The type name serves as the line description, and "partida" is the unit
                        // resolved or created in Odoo.
                        prams.Add(GetDetailArgs(entity, accountAnalyticAccountId, productTemplateId, entity.TipoContrato.ToString(), decimal.One, entity.Monto.Precision(Format.CurrencyDecimalDigits), "partida", accountAnalyticTagId, taxId));
                        break;
                    }
                case TipoContrato.Obra:
                    {
                        var perseguidos = GetRecursosPerseguidos(entity);
                        AddProducts(perseguidos);
                        // For Obra the product id passed is the resource IdOdoo that AddProducts
                        // has just set, so AddProducts must run first.
                        prams.AddRange(perseguidos.Select(perseguido => GetDetailArgs(entity, accountAnalyticAccountId, perseguido.Recurso.IdOdoo, perseguido.Recurso.Descripcion, perseguido.CantidadSuministrada, perseguido.CostoUnitario, perseguido.Unidad, accountAnalyticTagId, taxId)));
                        break;
                    }
                default:
                    // Any new contract type must be added to this switch, or sending it throws.
                    throw new InvalidOperationException(string.Format(NotSupportedTypeMsg, entity.TipoContrato));
            }

            return prams;
        }

        protected virtual Dictionary<string, object> GetDetailArgs(IPurchaseOrder entity, int accountAnalyticAccountId, int productTemplateId, string productDescription, decimal quantity, decimal productPrice, string unitOfMeasure, int accountAnalyticTagId, int taxId)
        {
            var unitOfMeasureId = GetUnitOfMeasureId(unitOfMeasure);
            var fecha = OdooDateTime.ToOdooDate(entity.Fecha);
            var productId = GetProductIdFromTemplate(productTemplateId);

            var prams = new Dictionary<string, object>()
                            {
                                {LineDateField, fecha},
                                {LineDatePlannedField, fecha},
                                {LineAccountAnalyticAccountId, accountAnalyticAccountId},
                                {LineProductIdField, productId },
                                {LineProductQtyField, Convert.ToDouble(quantity.Precision(Format.MatrixDecimalDigits))},
                                {LineNameField, productDescription},
                                {LinePriceUnitField, Convert.ToDouble(productPrice)},
                                {LineProductUomField, unitOfMeasureId},
                                {LineStateField, OdooLineStateDraft},
                                {LineProductQtyOpusField, Convert.ToDouble(quantity.Precision(Format.MatrixDecimalDigits))},
                                {LinePriceUnitOpusField, Convert.ToDouble(entity.Monto.Precision(Format.CurrencyDecimalDigits))}
                            };

            AddAnalyticTag(prams, accountAnalyticTagId);
            AddTax(prams, taxId);
            return prams;
        }

        private string GetEstadoContrato(IPurchaseOrder entity)
        {
            switch (entity.Estatus)
            {
                case EstatusAvanceContrato.PorValidar:
                    return OdooContractStateToValidate;

                case EstatusAvanceContrato.EnCurso:
                case EstatusAvanceContrato.EnNegociacion:
                    return OdooContractStateInProgress;

                case EstatusAvanceContrato.Finiquitado:
                    return OdooContractStateTerminated;

                case EstatusAvanceContrato.Cancelado:
                    return OdooContractStateCancelled;
                // Any status not listed here falls back to the to-validate state.
                default:
                    return OdooContractStateToValidate;
            }
        }

        private List<RecursoPerseguido> GetRecursosPerseguidos(IPurchaseOrder entity)
        {
            var perseguidos = new List<RecursoPerseguido>();

            // Only a concrete Contrato yields tracked resources; any other IPurchaseOrder gives an
            // empty list, so an Obra order gets no lines.
            if (entity is Contrato c)
            {
                var utilidades = new UtilidadesContratos(Context);
                // Only construction material resources are turned into order lines.
                var types = new List<TipoRecurso>() { TipoRecurso.Material };

                perseguidos.AddRange(utilidades.GetPerseguidosContrato(c, types));
            }

            return perseguidos;
        }
        #endregion Métodos privados.
    }
}
