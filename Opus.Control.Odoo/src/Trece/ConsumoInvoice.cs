/*
 * Creates consumption invoices in Odoo as account.move records. It uses InvoiceBuilderV13 for the
 * field layout, and PartnerModel and Product to find or create the related contractor and
 * classification product.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Model;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Proyecto;


namespace Opus.Control.Odoo.Trece
{
    internal class ConsumoInvoice : OdooConsumoInvoiceModel
    {
        internal ConsumoInvoice(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
            : base(context, odoo, companyId, currencyId, project)
        {
            // The base class builds its requests with this builder, so it must be set before any
            // invoice is created.
            InvoiceBuilder = new InvoiceBuilderV13(context, odoo, companyId, currencyId, project, DecimalFormat);
        }

        #region Protected Methods
        protected override string ModelName
        {
            // Odoo 13 keeps vendor bills in account.move, the same model that the advance and
            // estimate invoices use.
            get { return "account.move"; }
        }

        protected override int GetPartnerId(Contratista contratista)
        {
            return new PartnerModel(Context, Odoo, CompanyId, CurrencyId, Project).Insert(contratista);
        }

		/// <summary>
		/// Returns 0 when the classification does not exist. When IdOdoo is 0, it creates the
		/// classification product in Odoo and persists the new id, and it also leaves the entity in
		/// the Clasificacion property.
		/// </summary>
		protected override int GetClassificationMappedProductTemplateId(int clasificacionId)
		{
			using (var session = Context.SessionProvider.OpenSession())
			{
				Clasificacion = session.Get<Opus.Control.Domain.Contratos.Clasificacion>(clasificacionId);

				if (Clasificacion == null)
					return 0;

				if (Clasificacion.IdOdoo == 0)
				{
					var product = new Product(Context, Odoo, CompanyId, CurrencyId);
					Clasificacion.IdOdoo = product.InsertClassficationProduct(Clasificacion);
					session.Save(Clasificacion);
					// Flushing before the session is disposed makes the new Odoo id durable, so
					// the next lookup skips product creation.
					session.Flush();
				}

				return Clasificacion.IdOdoo;
			}
		}
        #endregion
    }
}
