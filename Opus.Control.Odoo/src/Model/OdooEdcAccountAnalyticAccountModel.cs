/*
 * Finds or creates the Odoo analytic account for one cost-structure account. Insert derives a code
 * from the account's id through ConstructorClaveEstructura and searches account.analytic.account
 * for that code through the base Search. Only when that search returns 0 does it create a record,
 * with the description as name and display name, marked active and owned by CompanyId. Either way
 * it returns the id of the found or newly created record.
 */
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Aplicacion.Services.EstructuraDeCostos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    /// <summary>
    /// Maps a cost-structure account to an Odoo analytic account, matched by its generated code.
    /// </summary>
    internal class OdooEdcAccountAnalyticAccountModel : OdooModel<CuentaEDC>
    {
        internal OdooEdcAccountAnalyticAccountModel(ProjectDataContext context, OdooService service, int companyId, int currencyId)
            : base(context, service, companyId, currencyId)
        {
        }

        /// <summary>
        /// Only this constructor assigns Project. With the four-argument constructor it stays null,
        /// and neither Insert nor Search reads it.
        /// </summary>
        internal OdooEdcAccountAnalyticAccountModel(ProjectDataContext context, OdooService service, int companyId, int currencyId, CProyecto project)
            : this(context, service, companyId, currencyId)
        {
            Project = project;
        }

        protected CProyecto Project { get; }

        protected override string ModelName => "account.analytic.account";

        protected virtual string NameField => "name";
        protected virtual string CodeField => "code";
        protected virtual string DisplayNameField => "display_name";
        protected virtual string ActiveField => "active";
        protected virtual string CompanyIdField => "company_id";

        /// <summary>
        /// Insert is idempotent: an existing account with the same code is reused and its name is
        /// not updated.
        /// </summary>
        internal override int Insert(CuentaEDC entity)
        {
            var code = ConstructorClaveEstructura.Construye<CuentaEDC>(Context, entity.Id);
            var criteria = new object[] {"code", "=", code};
            var result = Search(criteria);
            // A result of 0 is taken to mean no account has this code, and any nonzero id is
            // returned unchanged.
            if (result == 0)
            {
                // Active is sent as the string "true" rather than a boolean.
                var dictionary = new Dictionary<string, object>
                {
                    {NameField, entity.Descripcion},
                    {CodeField, code},
                    {DisplayNameField, entity.Descripcion},
                    {ActiveField, "true"},
                    {CompanyIdField, CompanyId}
                };
                result = Odoo.CreateRecord(ModelName, dictionary);
            }

            return result;
        }

        internal override int Search(object[] criteria)
        {
            return Search(ModelName, criteria);
        }
    }
}
