using System.Collections.Generic;
using Opus.Control.Domain.Proyecto;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Contratos;
using Opus.Control.Odoo.Interfaces;
using JalreRex.Domain;

namespace Opus.Control.Odoo.Trece
{
    /// <summary>
    /// Clase que proporciona acceso a los procedimientos almacenados disponibles relacionados con los productos.
    /// </summary>
    internal class Product : Doce.Product
    {
        #region Internal Constructors

        /// <summary>
        /// Crea una nueva instancia de Product con la configuración necesaria.
        /// </summary>
        /// <param name="context">El contexto de datos asociado a la petición realizada.</param>
        /// <param name="service">El objeto OdooService que permitirá la comunicación con el ERP.</param>
        /// <param name="companyId">El identificador de la empresa en Odoo asociada al proyecto actual.</param>
        /// <param name="currencyId">El identificador de la moneda en Odoo asociada al proyecto actual.</param>
        internal Product(ProjectDataContext context, OdooService service, int companyId, int currencyId) : base(context, service, companyId, currencyId)
        {

        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Uses the stored IdOdoo when it is positive; otherwise it searches by company and
        /// default_code equal to the resource key.
        /// </summary>
        protected override int GetProductId(Recurso product)
        {
            var domain1 = new List<object[]>();
            domain1.Add(new object[] {"company_id", "=", CompanyId});
            domain1.Add(new object[] {"default_code", "=", product.Clave });

            return product.IdOdoo <= 0 ? Search(ModelName, domain1) : product.IdOdoo;
        }

        /// <summary>
        /// Classification products are matched on the upper-cased name, so "Concreto" is looked up
        /// as "CONCRETO" within the company.
        /// </summary>
        protected override int GetProductId(Clasificacion clasificacion)
        {
            var domain1 = new List<object[]>();
            domain1.Add(new object[] { "company_id", "=", CompanyId });
            domain1.Add(new object[] { "default_code", "=", clasificacion.Nombre.ToUpper() });

            return clasificacion.IdOdoo <= 0 ? Search(ModelName, domain1) : clasificacion.IdOdoo;
        }

        /// <summary>
        /// Links the resource's files to its ERP product record.
        /// </summary>
        protected override void InsertAttachment(Recurso entity, int productId)
        {
            var attachmentModelInstance = new Attachment(Context, Odoo, CompanyId);
            attachmentModelInstance.Insert(entity, productId, ModelName);
        }
        #endregion
    }
}
