/*
 * Reads and saves report view settings, each keyed by a report name and a presentation Oid,
 * through the base repository's session.
 */
namespace Opus.BusinessComponents.Repositories
{
    using System.Linq;

    using JalreRex.Presentation.Reporting;

    using NHibernate.Linq;

    public class NHVistaReporteRepository : NHBaseRepository
    {
        public NHVistaReporteRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        /// <summary>
        /// Materializes all matches before taking the first, and returns a new unsaved VistaReporte
        /// when none exists, so the result is never null.
        /// </summary>
        public VistaReporte ObtenerVistaReporte(string reporteNombre, int presentacionId)
        {
            return Session.Query<VistaReporte>()
                .Where(k => k.ReporteNombre == reporteNombre && k.ControlPresentation.Oid == presentacionId)
                .ToList()
                .FirstOrDefault() ?? new VistaReporte();
        }

        /// <summary>
        /// Returns the Oid read after saving, which for a new view is the one set by the save.
        /// </summary>
        public int GuardarVistaReporte(VistaReporte vistaReporte)
        {
            GuardarEntidad(vistaReporte);
            return vistaReporte.Oid;
        }
    }
}
