/*
 * Supplies the row data for escalation reports by handing off to the relative and resource
 * services, building a new service around the stored project context on each call. The resource
 * path shows an information dialog and returns null when no resource records exist yet, so callers
 * must handle a null list as well as a filled one.
 */
using System.Collections.Generic;
using System.Linq;
using Opus.BusinessDomain.Escalatorias;
using Opus.BusinessComponents.Services.Escalatorias;
using JalreRex.Windows.ProjectContext;
using Opus.Planet.AdministradorReportes.Reportes;
using DevExpress.XtraEditors;

namespace Opus.Planet.AdministradorReportes.Services
{
    class ServicioReportesEscalatoria
    {
        IProjectContext projectContext = null;

        internal ServicioReportesEscalatoria(IProjectContext context)
        {
            this.projectContext = context;
        }

        public IList<RelativoRow> ObtenerRelativos(Escalatoria escalatoria)
        {
            return new RelativoService(projectContext).ObtenerRelativosRowsEscalatoria(escalatoria);
        }

        public IList<EscalatoriaRecursoRow> ObtenerEscalatoriaRecursos(Escalatoria escalatoria)
        {
            EscalatoriaRecursoService escalatoriaRecursoService = new EscalatoriaRecursoService(projectContext);

            var escalatoriaRecursos = escalatoriaRecursoService.ObtenerEscalatoriaRecursos(escalatoria);
            // A null result and an empty sequence both count as unprocessed data; the row
            // conversion runs only on a non-empty set.
            if (escalatoriaRecursos == null || !escalatoriaRecursos.Any())
            {
                XtraMessageBox.Show("Los datos para este reporte no se han procesado, es necesario abrir la vista para generar la información.", "OPUS", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return null;
            }

            return escalatoriaRecursoService.ObtenerEscalatoriaRecursosRow(escalatoria, escalatoriaRecursos);
        }
    }
}
