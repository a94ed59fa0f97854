/*
 * Looks up or creates the Odoo res.partner record for a contractor. Insert reattaches the
 * contractor to a short-lived NHibernate session and asks GetPartnerId for an existing id. It
 * creates a partner only when that returns 0. The id is returned without being written back to the
 * contractor, so storing it is up to the caller. The field-name properties are virtual and can be
 * overridden to map the same data to other Odoo fields.
 */
using JalreRex.Infraestructura.Common;
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using NHibernate;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
	internal class OdooPartnerModel: OdooModel<Contratista>
	{
		internal OdooPartnerModel(ProjectDataContext context, OdooService service, int companyId, 
			int currencyId, CProyecto project) : base(context, service, companyId, currencyId)
		{
            Project = project;
		}

		protected CProyecto Project { get; }
		
		protected override string ModelName => "res.partner";
		protected virtual string NameField => "name";
		protected virtual string OpusPartnerCodeField => "clave";
		protected virtual string OpusIsContractorField => "es_contratista";
		protected virtual string ActiveField => "active";
		protected virtual string EmployeeField => "employee";
		protected virtual string CustomerField => "customer";
		protected virtual string SupplierField => "supplier";
		protected virtual string IsCompanyField => "is_company";
		protected virtual string CompanyIdField => "company_id";
		protected virtual string DisplayNameField => "display_name";
		protected virtual string StreetField => "street";
		protected virtual string CityField => "city";
		protected virtual string ZipField => "zip";
		protected virtual string EmailField => "email";
		protected virtual string MobileField => "mobile";
        protected virtual string PhoneField => "phone";
        
        internal override int Insert(Contratista entity)
        {
            using (ISession session = Context.SessionProvider.OpenSession())
            {
                // LockMode.None reassociates the detached contractor with the session without a
                // database lock or version check. The session is disposed right after.
                session.Lock(entity, LockMode.None);
            }

            int partnerId = GetPartnerId(entity);
            if(partnerId == 0)
            {
                // A created partner is marked as a supplier and a company, not as an employee or
                // customer, and is owned by this model's company.
                var data = new Dictionary<string, object>()
                {
                    { NameField, entity.RazonSocial },
                    { OpusPartnerCodeField, entity.Clave },
                    { OpusIsContractorField, true },
                    { ActiveField, "true" },
                    { EmployeeField, false },
                    { CustomerField, false },
                    { SupplierField, true },
                    { IsCompanyField, true },
                    { CompanyIdField, CompanyId },
                    { DisplayNameField, entity.RazonSocial },
                    { StreetField, entity.DireccionFiscal },
                    { CityField, entity.CiudadFiscal },
                    { ZipField, entity.CodigoPostalFiscal },
                    { EmailField, entity.CorreoElectronico },
                    { MobileField, entity.Movil },
                    { PhoneField, entity.Telefonos }
                };
                partnerId = Odoo.CreateRecord(ModelName, data);
            }

            return partnerId;
        }

        /// <summary>
        /// A non-zero IdOdoo is returned with no query. Otherwise the code is matched with Odoo's
        /// "=ilike", which is case-insensitive and adds no wildcards, so "ab1" finds "AB1". Under
        /// PartnerUnicity.ByCompany the match is also limited to this company. Insert treats a 0
        /// from here as no match.
        /// </summary>
        protected virtual int GetPartnerId(Contratista partner)
        {
            int id = partner.IdOdoo;
            if (id != 0)
            {
               return id; 
            }

            var clauses = new List<object[]>
            {
                new object[] { OpusPartnerCodeField, "=ilike", partner.Clave }
            };
			
            if (Project.ConfiguracionOdoo.PartnerUnicity == PartnerUnicity.ByCompany)
            {
                clauses.Add(new object[] {CompanyIdField, "=", CompanyId});
            }
			
            id = Search(ModelName, clauses);
            return id;
        }
	}
}
