/*
 * Creates or updates a project's record in Odoo's project.project model. Insert takes the Odoo id
 * from the project's stored identifiers or finds it by name, then picks which direct-cost field
 * receives the amount. It either creates the full record or, for an existing one, writes only that
 * cost field. Update rewrites cost and dates on a project already linked through the ProjectId
 * identifier.
 */
using JalreRex.Infraestructura.Common;
using System;
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Domain;
using JalreRex.Odoo;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    internal class OdooProjectModel : OdooModel<CProyecto>
    {
        private const string ProjectExistsErrorMessage = "El proyecto ya existe en Odoo.";
        private const string NullProjectErrorMessage = "El proyecto no es una referencia valida.";
        private const string ProjectDontExistsErrorMessage = "El proyecto no ha sido enviado a Odoo.";

        private const string ProjectKey = "ProjectId";
        
        internal OdooProjectModel(ProjectDataContext context, OdooService odooInstance, int companyId, int currencyId)
            : base(context, odooInstance, companyId, currencyId)
        {
        }

        protected override string ModelName { get { return "project.project"; } }
        protected virtual string DirectCostField { get { return "costo_directo"; } }
        protected virtual string DirectCostForeignCurrencyField { get { return "costo_directo_currency"; } }
        protected virtual string StartDateField { get { return "fecha_inicio"; } }
        protected virtual string EndDateField { get { return "fecha_termino"; } }
        protected virtual string CompanyIdField { get { return "company_id"; } }
        protected virtual string CurrencyIdField { get { return "currency_id"; } }
        protected virtual string NameField { get { return "name"; } }

        /// <summary>
        /// A project in MonedaDeLaObra that already exists in Odoo is rejected with
        /// InvalidOperationException. Other currency types can reach an existing record, and then
        /// only the chosen cost field is overwritten, leaving name, dates, company and currency as
        /// they are. For example, a foreign-currency project matched to id 15 gets only
        /// costo_directo_currency written on record 15.
        /// </summary>
        internal override int Insert(CProyecto project)
        {
            string projectName = GetProjectNameForOdoo(project);
            int id = GetOdooProjectId(project, projectName);
			string directCostField = GetDirectCostField(project);
			
            if (project.TipoMoneda == TipoMoneda.MonedaDeLaObra && id > 0)
            {
                throw new InvalidOperationException(ProjectExistsErrorMessage);
            }

            var data = new Dictionary<string, object>()
            {
                { NameField, projectName },
                { directCostField, Convert.ToDouble(project.Importe) },
                { StartDateField, OdooDateTime.ToOdooDate(project.Inicio) },
                { EndDateField, OdooDateTime.ToOdooDate(project.Termino) },
                { CompanyIdField, CompanyId },
                { CurrencyIdField, CurrencyId }
            };

            if (id == 0)
            {
                return Odoo.CreateRecord(ModelName, data);
            }
            
            data.Clear();
            data[directCostField] = Convert.ToDouble(project.Importe);
            Odoo.Update(ModelName, id, data);
            return id;
        }

        internal override void Update(CProyecto entity)
        {
            AssertionConcern.AssertArgumentNotNull(entity, NullProjectErrorMessage);
            // Update requires a stored ProjectId above 0 and does not search by name the way
            // Insert does.
            AssertionConcern.AssertStateTrue(entity.IdentificadoresOdoo[ProjectKey] > 0, 
                ProjectDontExistsErrorMessage);
			
            string directCostField = GetDirectCostField(entity);
			
            Dictionary<string, object> data = new Dictionary<string, object>()
            {
                { directCostField, Convert.ToDouble(entity.Importe) },
                { StartDateField, OdooDateTime.ToOdooDate(entity.Inicio) },
                { EndDateField, OdooDateTime.ToOdooDate(entity.Termino) },
            };
            Odoo.Update(ModelName, entity.IdentificadoresOdoo[ProjectKey], data);
        }
        
        /// <summary>
        /// A stored id above 0 is used as is. Otherwise every project not in MonedaDeLaObra is
        /// searched as multi-currency.
        /// </summary>
        private int GetOdooProjectId(CProyecto project, string projectName)
        {
            if (project.IdentificadoresOdoo[ProjectKey] <= 0)
            {
                return Search(projectName, project.TipoMoneda != TipoMoneda.MonedaDeLaObra);
            }
            return project.IdentificadoresOdoo[ProjectKey];
        }

        private int Search(string projectName, bool isMulticurrencyProject)
        {
            List<object[]> filters = new List<object[]>
            {
                new object[] { CompanyIdField, "=", CompanyId },
                new object[] { NameField, "=", projectName }
            };

            // Multi-currency projects match on company and name only, so one Odoo project is found
            // whatever the currency. Single-currency ones must also match this model's currency.
            if (!isMulticurrencyProject)
            {
                filters.Add(new object[] { CurrencyIdField, "=", CurrencyId });
            }

            return Search(ModelName, filters);
        }
        
        /// <summary>
        /// The foreign-currency field is chosen only for projects outside MonedaDeLaObra whose name
        /// lacks LocalCurrencySufix. A name ending with that suffix writes to costo_directo even
        /// for another currency type.
        /// </summary>
        private string GetDirectCostField(CProyecto project)
        {
            if (project.TipoMoneda != TipoMoneda.MonedaDeLaObra && 
				!project.Nombre.EndsWith(LocalCurrencySufix))
            {
                return DirectCostForeignCurrencyField;
            }
            return DirectCostField;
        }
    }
}
