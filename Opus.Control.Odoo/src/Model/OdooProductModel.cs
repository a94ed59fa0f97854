/*
 * Finds or creates Odoo product templates for resources, classifications and plain names, and
 * reads product data such as units of measure and expense accounts back. Each insert path resolves
 * a unit of measure through OdooUnitOfMeasureModel and then goes through the private Insert. That
 * method searches by default_code before creating, so repeated calls with one code return the same
 * template. The read methods translate between product.template and product.product ids and unpack
 * many2one fields. Odoo returns these as an [id, name] pair, or as false when empty.
 */
using JalreRex.Infraestructura.Common;
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Recursos;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    internal class OdooProductModel : OdooModel<Recurso>
    {
        internal const string ProductTypeService = "service";
        internal const string ProductTypeProduct = "product";
        internal const string PropertyAccountExpenseId = "property_account_expense_id";

        internal OdooProductModel(ProjectDataContext context, OdooService service,
            int companyId, int currencyId)
            : base(context, service, companyId, currencyId)
        {
        }

        protected override string ModelName => "product.template";

        /// <summary>
        /// The attachment is added only when no template was found for the resource. A product that
        /// is already known is returned unchanged.
        /// </summary>
        internal override int Insert(Recurso entity)
        {
            int id = GetProductId(entity);
            if (id == 0)
            {
                int unitOfMeasureId = GetUnitOfMeasureId(entity.UnidadMedida.Clave);
                id = Insert(entity.Descripcion, entity.Clave, entity.CostoPlaneacion, unitOfMeasureId,
                    GetProductType(entity.TipoRecurso));
                InsertAttachment(entity, id);
            }

            return id;
        }

        protected virtual void InsertAttachment(Recurso entity, int productId)
        {
            var attachment = new OdooAttachmentModel(Context, Odoo, CompanyId);
            attachment.Insert(entity, productId, ModelName);
        }

        /// <summary>
        /// A name-only product uses the name as both description and code, with price 1, the
        /// "Unit(s)" unit and the service type.
        /// </summary>
        internal override int Insert(string name)
        {
            int unitOfMeasureId = GetUnitOfMeasureId("Unit(s)");
            return Insert(name, name, decimal.One, unitOfMeasureId, ProductTypeService);
        }

        /// <summary>
        /// For a classification "Obra civil" the code is "OBRA CIVIL" and the name "Contrato Obra
        /// civil". GetProductId searches with the same uppercased code, so lookup and creation
        /// agree.
        /// </summary>
        internal int InsertClassficationProduct(Clasificacion clasificacion)
        {
            int id = GetProductId(clasificacion);
            if (id == 0)
            {
                int unitOfMeasureId = GetUnitOfMeasureId("partida");
                string description = "Contrato " + clasificacion.Nombre;
                string defaultCode = clasificacion.Nombre.ToUpper();
                id = Insert(description, defaultCode, decimal.One, 
                    unitOfMeasureId, ProductTypeService);
            }

            return id;
        }

        /// <summary>
        /// This search matches on default_code alone, unlike GetProductId, which also requires
        /// company and currency. The price is sent as a double because XML-RPC has no decimal type,
        /// and one unit id fills both uom_id and uom_po_id.
        /// </summary>
        private int Insert(string description, string defaultCode, decimal standardPrice, int unitOfMeasureId,
            string productType)
        {
            int id = Search(ModelName, new object[] { "default_code", "=", defaultCode });
            if (id == 0)
            {
                var data = new Dictionary<string, object>()
                {
                    { "name", description },
                    { "default_code", defaultCode },
                    { "active", "true" },
                    { "company_id", CompanyId },
                    { "currency_id", CurrencyId },
                    { "description", description },
                    { "standard_price", System.Convert.ToDouble(standardPrice) },
                    { "uom_id", unitOfMeasureId },
                    { "uom_po_id", unitOfMeasureId },
                    { "type", productType },
                    { "sale_ok", "false" },
                    { "purchase_ok", "true" }
                };
                id = Odoo.CreateRecord(ModelName, data);
            }
            
            return id;
        }

        /// <summary>
        /// The lang context asks Odoo for names in Language. The unit id is element 0 of the uom_id
        /// pair, and 0 is returned when no template has the id.
        /// </summary>
        internal virtual int GetProductUnitOfMeasure(int id)
        {
            object[] clause = new object[] { "id", "=", id };    

            var xmlRpcStruct = new CookComputing.XmlRpc.XmlRpcStruct();
            xmlRpcStruct.Add("lang", Language);    
            var args = xmlRpcStruct;
            List<Dictionary<object, object>> datos = Odoo.SearchRead(ModelName, new List<object[]>() { clause }, new string[] { "default_code", "uom_id" },
                new Dictionary<string, object>{{"context", args}});
            int unitOfMeasure = 0;
            foreach(Dictionary<object, object> record in datos) {
                foreach (KeyValuePair<object, object> datum in record)
                {
                    if (datum.Key.Equals("uom_id"))
                    {
                        unitOfMeasure = (int)((object[])datum.Value)[0];
                    }
                }
            }

            return unitOfMeasure;
        }

        /// <summary>
        /// Odoo sends false for an empty many2one, which becomes 0 here; otherwise the account id
        /// is element 0 of the pair.
        /// </summary>
        internal int GetAccountExpenseId(int productTemplateId)
        {
            Dictionary<object, object> productData = Odoo.Read(ModelName, new int[] { productTemplateId },
                new string[] { PropertyAccountExpenseId })[0];
            int accountExpenseId;
            if (productData[PropertyAccountExpenseId] is bool)
            {
                accountExpenseId = 0;
            }
            else
            {
                accountExpenseId = (int)((object[])productData[PropertyAccountExpenseId])[0];
            }

            return accountExpenseId;
        }

        /// <summary>
        /// Maps each found code to its unit name, which is element 1 of the uom_id pair. Codes with
        /// no template are absent from the result, and when two templates share a code the later
        /// one overwrites the earlier.
        /// </summary>
        internal Dictionary<string, string> GetProductsWithUnitOfMeasure(object[] productCodes)
        {
            Dictionary<string, string> productsWithUnitOfMeasure = new Dictionary<string, string>();

            object[] clause = new object[] { "default_code", "in", productCodes };
            
            var xmlRpcStruct = new CookComputing.XmlRpc.XmlRpcStruct();
            xmlRpcStruct.Add("lang", Language);    
            var args = xmlRpcStruct;
            List<Dictionary<object, object>> datos = Odoo.SearchRead(ModelName, new List<object[]>() { clause },
                new[] { "default_code", "uom_id" }, new Dictionary<string, object>{{"context", args}});
            foreach (Dictionary<object, object> data in datos)
            {
                string productCode = string.Empty;
                string unitOfMeasure = string.Empty;
                foreach (KeyValuePair<object, object> datum in data)
                {
                    switch (datum.Key.ToString())
                    {
                        case "default_code":
                            productCode = datum.Value.ToString();
                            break;
                        case "uom_id":
                            unitOfMeasure = ((object[])datum.Value)[1].ToString();
                            break;
                    }
                }

                productsWithUnitOfMeasure[productCode] = unitOfMeasure;
            }

            return productsWithUnitOfMeasure;
        }

        internal override int Search(object[] criteria)
        {
            return Search(ModelName, criteria);
        }

        internal override void Update(Recurso entity)
        {
            Dictionary<string, object> data = new Dictionary<string, object>()
            {
                { "name", entity.Descripcion },
            };
            Odoo.Update(ModelName, entity.IdOdoo, data);
        }

        /// <summary>
        /// Searches product.product for a variant whose product_tmpl_id is the given template.
        /// </summary>
        internal virtual int GetProductIdFromTemplate(int productTemplateId)
        {
            List<object[]> clauses = new List<object[]>()
            {
                new object[] { "product_tmpl_id", "=", productTemplateId }
            };
            return Search("product.product", clauses);
        }
        
        /// <summary>
        /// The reverse lookup: returns element 0 of the product's product_tmpl_id pair, or 0 when
        /// no product has the id.
        /// </summary>
        internal virtual int GetProductTemplateIdFromProduct(int productId)
        {
            List<object[]> clauses = new List<object[]>()
            {
                new object[] { "id", "=", productId }
            };
            List<Dictionary<object, object>> products = Odoo.SearchRead("product.product", clauses, 
                new[] { "product_tmpl_id"});
            int productTemplateId = 0;
            if (products.Count > 0)
            {
                productTemplateId = (int)((object[])products[0]["product_tmpl_id"])[0];
            }
            return productTemplateId;
        }
        
        protected virtual int GetUnitOfMeasureId(string name)
        {
            OdooUnitOfMeasureModel model = new OdooUnitOfMeasureModel(Context, Odoo, CompanyId, CurrencyId);
            return model.Insert(name);
        }

        /// <summary>
        /// A positive IdOdoo skips the search. Otherwise the template must match company, currency
        /// and the resource code.
        /// </summary>
        protected virtual int GetProductId(Recurso product)
        {
            List<object[]> clauses = new List<object[]>()
            {
                new object[] { "company_id", "=", CompanyId },
                new object[] { "currency_id", "=", CurrencyId },
                new object[] { "default_code", "=", product.Clave }
            };

            return product.IdOdoo <= 0 ? Search(ModelName, clauses) : product.IdOdoo;
        }

        protected virtual int GetProductId(Clasificacion clasificacion)
        {
            List<object[]> clauses = new List<object[]>()
            {
                new object[] { "company_id", "=", CompanyId },
                new object[] { "currency_id", "=", CurrencyId },
                new object[] { "default_code", "=", clasificacion.Nombre.ToUpper() }
            };

            return clasificacion.IdOdoo <= 0 ? Search(ModelName, clauses) : clasificacion.IdOdoo;
        }

        /// <summary>
        /// Subcontracted services and indirect resources become service products; every other
        /// resource type gets Odoo's "product" type.
        /// </summary>
        private string GetProductType(TipoRecurso opusType)
        {
            switch (opusType)
            {
                case TipoRecurso.ServicioSubContratado:
                case TipoRecurso.Indirecto:
                    return ProductTypeService;
                default:
                    return ProductTypeProduct;
            }
        }
    }
}
