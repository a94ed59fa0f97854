/*
 * Creates advance-payment invoices in Odoo as account.move records. Line building is handed to
 * InvoiceBuilderV13, and the base model calls the overrides here for the model name, the partner
 * and the product mapped to a classification.
 */
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Model;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Proyecto;


namespace Opus.Control.Odoo.Trece
{
    internal class AnticipoInvoice : OdooAnticipoInvoiceModel
    {
        internal AnticipoInvoice(ProjectDataContext context, OdooService odoo, int companyId, int currencyId, CProyecto project)
            : base(context, odoo, companyId, currencyId, project)
        {
            // Swaps in the version 13 builder, so that header and line fields get the names used
            // by account.move.
            InvoiceBuilder = new InvoiceBuilderV13(context, odoo, companyId, currencyId, project, DecimalFormat);
        }

        #region Protected Methods
        /// <summary>
        /// Invoices are written to account.move, the model that Odoo 13 uses for vendor bills.
        /// </summary>
        protected override string ModelName
        {
            get { return "account.move"; }
        }
       
       
        /// <summary>
        /// PartnerModel.Insert returns the id of a partner it finds, or creates one, so repeated
        /// calls for the same contractor do not create duplicates.
        /// </summary>
        protected override int GetPartnerId(Contratista contratista)
        {
            return new PartnerModel(Context, Odoo, CompanyId, CurrencyId, Project).Insert(contratista);
        }

		/// <summary>
		/// Also stores the loaded classification in the Clasificacion property for later use by the
		/// base class. An unknown id gives 0. A classification with IdOdoo 0 first gets a product
		/// created in Odoo, and that id is saved back before it is returned.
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
					// Flush inside the using block writes the new IdOdoo before the session
					// closes, so a later call reuses the product instead of creating another one.
					session.Flush();
				}

				return Clasificacion.IdOdoo;
			}
		}
		#endregion
	}
}
