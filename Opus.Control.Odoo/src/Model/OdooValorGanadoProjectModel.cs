/*
 * Writes a project's earned-value figures to the Odoo project.mvg model. Update works as an
 * upsert: it requires the project to already have an Odoo project id, looks for an existing
 * project.mvg record with that project_id, and either updates that record or creates one linked to
 * the project.
 */
using JalreRex.Infraestructura.Common;
using System;
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Odoo;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.ValorGanado;
using Opus.Control.Odoo.Interfaces;

namespace Opus.Control.Odoo.Model
{
    internal class OdooValorGanadoProjectModel : OdooModel<VariablesValorGanado>
    {
        private const string InvalidEarnedValue = "VariablesValorGanado no tiene una referencia valida";
        private const string InvalidProject = "El proyecto no ha sido enviado a Odoo.";

        internal OdooValorGanadoProjectModel(ProjectDataContext context, OdooService odoo, int companyId,
            int currencyId, CProyecto project) : base(context, odoo, companyId, currencyId)
        {
            Project = project;
        }

        protected override string ModelName => "project.mvg";

        private CProyecto Project { get; }

        /// <summary>
        /// The entity must be non-null, and the project must have a non-zero "ProjectId" entry in
        /// IdentificadoresOdoo. Otherwise the assertions stop before anything is sent.
        /// </summary>
        internal override void Update(VariablesValorGanado entity)
        {
            AssertionConcern.AssertArgumentNotNull(entity, InvalidEarnedValue);
            AssertionConcern.AssertArgumentTrue(Project.IdentificadoresOdoo.ContainsKey("ProjectId"), InvalidProject);

            var projectId = Project.IdentificadoresOdoo["ProjectId"];
            AssertionConcern.AssertArgumentNotEquals(projectId, 0, InvalidProject);

            // Stays 0 when the project has no earned-value record yet, and that value selects the
            // create branch below.
            var mvgId = GetProjectMvgId(projectId);

            // Decimal figures are sent as doubles. Only the cut-off date is converted to UTC; the
            // project start and end dates are formatted as they are.
            var odooRecord = new Dictionary<string, object>
            {
                {"budget_at_completition", Convert.ToDouble(entity.BAC)},
                {"planned_value", Convert.ToDouble(entity.PV)},
                {"earned_value", Convert.ToDouble(entity.EV)},
                {"actual_cost", Convert.ToDouble(entity.AC)},
                {"ev_record_date", OdooDateTime.ToOdooDate(entity.FechaCorte.ToUniversalTime())},
                {"fecha_inicio", OdooDateTime.ToOdooDate(Project.Inicio)},
                {"fecha_termino", OdooDateTime.ToOdooDate(Project.Termino)}
            };

            // project_id is set only on creation, so an update never relinks an existing record to
            // another project.
            if (mvgId == 0)
            {
                odooRecord["project_id"] = projectId;
                Odoo.CreateRecord(ModelName, odooRecord);
            }
            else
            {
                Odoo.Update(ModelName, mvgId, odooRecord);
            }
        }

        /// <summary>
        /// Returns the id of the project.mvg record for the project, or 0 when none exists.
        /// </summary>
        private int GetProjectMvgId(int projectId)
        {
            var conditions = new object[]
            {
                "project_id",
                "=",
                projectId
            };
            var queryCondition = new List<object[]> { conditions };
            return Search(ModelName, queryCondition);
        }
    }
}
