/*
 * Specialises the Anticipo invoice model in two ways. It plugs in InvoiceBuilderV12 to build
 * lines. It maps a classification id to an Odoo product template id, creating that product in Odoo
 * the first time a classification has no Odoo id and saving the new id locally.
 */
using NHibernate;
using NHibernate.Criterion;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;
using Opus.Control.Odoo.Model;
using JalreRex.Data;
using JalreRex.Odoo;

namespace Opus.Control.Odoo.Doce
{
    class AnticipoInvoice : OdooAnticipoInvoiceModel
    {
        internal AnticipoInvoice(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId, project)
        {
            // DecimalFormat is already set by the base constructor when this body runs, so the
            // builder gets the resolved culture format.
            InvoiceBuilder = new InvoiceBuilderV12(context, odoo, companyId, currencyId, project, DecimalFormat);
        }

        protected override int GetClassificationMappedProductTemplateId(int clasificacionId)
        {
            int mapProductId = 0;

            // The loaded classification is also kept in the inherited Clasificacion property; an
            // unknown id returns 0 and leaves that property null.
            using (ISession session = Context.SessionProvider.OpenSession())
            {
                Clasificacion = session.Get<Clasificacion>(clasificacionId);
                if (Clasificacion == null)
                    return mapProductId;

                // IdOdoo 0 marks a classification not yet in Odoo. The product is created there,
                // and the id is saved and flushed, so later calls reuse it instead of inserting a
                // duplicate.
                if (Clasificacion.IdOdoo == 0)
                {
                    Product productModel = new Product(Context, Odoo, CompanyId, CurrencyId);
                    Clasificacion.IdOdoo = productModel.InsertClassficationProduct(Clasificacion);
                    session.Save(Clasificacion);
                    session.Flush();
                }

                mapProductId = Clasificacion.IdOdoo;
            }

            return mapProductId;
        }
    }
}
