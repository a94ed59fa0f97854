/*
 * Finds or creates the Odoo partner for a contractor. It reports the existing partner id when one
 * is found; otherwise it creates a company partner with the contractor's fiscal address and
 * contact data, flags it as a contractor, and ties it to the company only when the project is set
 * for per-company partners.
 */
using System.Collections.Generic;
using Opus.Control.Domain.Proyecto;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Odoo.Model;
using NHibernate;
using JalreRex.Domain;

namespace Opus.Control.Odoo.Trece
{
	internal class PartnerModel : OdooPartnerModel
	{
		#region Public Constructors

		public PartnerModel(ProjectDataContext context, OdooService service, int companyId,int currencyId, CProyecto project) : base(context, service, companyId,currencyId, project)
		{

		}

		#endregion

		#region Protected Properties

		/// <summary>
		/// Custom partner fields: the contractor's Opus key and the contractor flag.
		/// </summary>
		protected override string OpusPartnerCodeField
		{
			get { return "opus_code"; }
		}

		protected override string OpusIsContractorField
		{
			get { return "is_contractor"; }
		}

		#endregion
		#region Internal Methods

		/// <summary>
		/// Returns the existing or new partner id. GetPartnerId is checked first, so a contractor
		/// that is already known is not created twice.
		/// </summary>
		internal override int Insert(Contratista entity)
		{
			using (var session = Context.SessionProvider.OpenSession())
			{
				// Reattaches the contractor to a short-lived session with LockMode.None, which
				// takes no database lock and does no version check.
				session.Lock(entity, LockMode.None);
			}
			var partnerId = GetPartnerId(entity);

			if (partnerId == 0)
			{
				var prams = new Dictionary<string, object>
				{
					{ NameField, entity.RazonSocial },
					{ OpusPartnerCodeField, entity.Clave },
					{ OpusIsContractorField, true },
					{ ActiveField, "true" },
					{ EmployeeField, false },
					{ IsCompanyField, true },
					{ DisplayNameField, entity.RazonSocial },
					{ StreetField, entity.DireccionFiscal },
					{ CityField, entity.CiudadFiscal },
					{ ZipField, entity.CodigoPostalFiscal },
					{ EmailField, entity.CorreoElectronico },
					{ MobileField, entity.Movil },
					{ PhoneField, entity.Telefonos },
				};
				// With per-company unicity, the partner is bound to this company; otherwise
				// company_id is left unset.
				if (Project.ConfiguracionOdoo.PartnerUnicity == PartnerUnicity.ByCompany)
				{
					prams[CompanyIdField] = CompanyId;
				}


				// The new record's id becomes the result.
				partnerId = Odoo.CreateRecord(ModelName, prams);
			}
			return partnerId;
		}

		#endregion
	}
}
