using Opus.Control.Domain.Proyecto;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Odoo.Model;

namespace Opus.Control.Odoo.Trece
{
	/// <summary>
	/// Clase que proporciona acceso a los procedimientos almacenados disponibles relacionados con los proyectos.
	/// </summary>
	internal class Project : OdooProjectModel
	{
		#region Internal Constructors

		/// <summary>
		/// Crea una nueva instancia de Project con la configuración necesaria.
		/// </summary>
		/// <param name="context">El contexto de datos asociado a la petición realizada.</param>
		/// <param name="odooInstance">El objeto OdooService que permitirá la comunicación con el ERP.</param>
		/// <param name="companyId">El identificador de la empresa en Odoo asociada a este proyecto.</param>
		/// <param name="currencyId">El identificador de la moneda en Odoo asociada a este proyecto.</param>
		internal Project(ProjectDataContext context, OdooService odooInstance, int companyId, int currencyId) : base(context, odooInstance, companyId, currencyId)
		{
		}

		#endregion
		#region Protected Properties

		/// <summary>
		/// Custom project fields in the ERP; these names must match its fields exactly.
		/// </summary>
		protected override string DirectCostField
		{
			get { return "opus_direct_cost"; }
		}

		protected override string DirectCostForeignCurrencyField
		{
			get { return "opus_direct_cost_currency"; }
		}

		protected override string StartDateField
		{
			get { return "opus_start_date"; }
		}

		protected override string EndDateField
		{
			get { return "opus_end_date"; }
		}

		/// <summary>
		/// Standard ERP fields for company, currency and name are named here because the base class
		/// asks for them.
		/// </summary>
		protected override string CompanyIdField
		{
			get { return "company_id"; }
		}

		protected override string CurrencyIdField
		{
			get { return "currency_id"; }
		}

		protected override string NameField
		{
			get { return "name"; }
		}

		#endregion
	}
}
