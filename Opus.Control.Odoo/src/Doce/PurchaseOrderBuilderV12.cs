/*
 * Purchase-order builder that resolves products and units through the Doce Product and
 * UnitOfMeasure models. Before lines are built, it pushes each tracked resource to Odoo as a
 * product. Each override creates a new model object per call, bound to the builder's context,
 * connection, company and currency.
 */
using JalreRex.Commons.Localization;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Recursos;
using Opus.Control.Odoo.Once;
using System.Collections.Generic;
using System.Linq;

namespace Opus.Control.Odoo.Doce
{
    public class PurchaseOrderBuilderV12 : PurchaseOrderBuilderV11
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PurchaseOrderBuilderV12"/> class.
        /// </summary>
        /// <param name="aContext">The context.</param>
        /// <param name="odooService">The odoo service.</param>
        /// <param name="aCompanyId">A company identifier.</param>
        /// <param name="aCurrencyId">A currency identifier.</param>
        /// <param name="aProject">A project.</param>
        public PurchaseOrderBuilderV12(
            ProjectDataContext aContext,
            OdooService odooService,
            int aCompanyId,
            int aCurrencyId,
            CProyecto aProject,
            ICultureFormat aFormat)
            : base(aContext, odooService, aCompanyId, aCurrencyId, aProject, aFormat)
        {
        }

        /// <summary>
        /// Maps a product template id to a product id through the Doce Product model.
        /// </summary>
        protected override int GetProductIdFromTemplate(int productTemplateId)
        {
            return new Product(Context, Odoo, CompanyId, CurrencyId).GetProductIdFromTemplate(productTemplateId);
        }
        /// <summary>
        /// A unit name becomes an id through UnitOfMeasure.Insert on the uom.uom model.
        /// </summary>
        protected override int GetUnitOfMeasureId(string unit)
        {
            return new UnitOfMeasure(Context, Odoo, CompanyId, CurrencyId).Insert(unit);
        }

        protected override void AddProducts(List<RecursoPerseguido> perseguidos)
        {
            // Entries without a Recurso are skipped.
            var products = (from p in perseguidos where p.Recurso != null select p.Recurso).ToList();
            // With no resources, no Product model is created.
            if (products.Count > 0)
            {
                var odooProduct = new Product(Context, Odoo, CompanyId, CurrencyId);
                foreach (var product in products)
                {
                    // IdOdoo 0 means the resource is not in Odoo yet. Insert's id is written back
                    // onto the domain object. If the same resource object appears twice, the first
                    // pass inserts and the second updates.
                    if (product.IdOdoo == 0)
                    {
                        product.IdOdoo = odooProduct.Insert(product);
                    }
                    else
                    {
                        odooProduct.Update(product);
                    }
                }
            }
        }

    }
}
