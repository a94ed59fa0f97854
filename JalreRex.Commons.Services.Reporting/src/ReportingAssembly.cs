/*
 * Declares service contracts for report headers, report parameter schemas and report views, plus
 * an enum of printable report options. Header getters hand back DevExpress XtraReport objects,
 * built from a name, a file, the default, or an EncabezadoReporte value. View operations are all
 * keyed by a project session id string.
 */
using System.Collections.Generic;

namespace JalreRex.Commons.Services.Reporting
{
    public interface IEncabezadoReporteService
    {
        IEnumerable<string> ListadoNombresEncabezados { get; }
        /// <summary>
        /// Takes the header as raw bytes paired with a name, unlike the getters, which return
        /// XtraReport objects.
        /// </summary>
        void GuardarEncabezado(byte[] encabezado, string nombre);
        DevExpress.XtraReports.UI.XtraReport ObtenerEncabezadoPredeterminado();
        DevExpress.XtraReports.UI.XtraReport ObtenerEncabezado(string nombre);
        DevExpress.XtraReports.UI.XtraReport ObtenerEncabezadoDesdeArchivo(string fileName);
        /// <summary>
        /// Returns the EncabezadoReporte form, which ObtenerReporteFromEncabezado can turn into an
        /// XtraReport.
        /// </summary>
        JalreRex.Presentation.Reporting.EncabezadoReporte ObtenerEncabezadoPorNombre(string nombre);
        DevExpress.XtraReports.UI.XtraReport ObtenerReporteFromEncabezado(JalreRex.Presentation.Reporting.EncabezadoReporte encabezadoReporte);
    }

    /// <summary>
    /// Pairs a schema name with a settable list of ConfigurationReport entries.
    /// </summary>
    public interface IParameterReportSchema
    {
        string Name { get; set; }
        List<ConfigurationReport> Parameters { get; set; }
    }

    public interface IParameterReportSchemaService
    {
        IParameterReportSchema GetCategory(string reportCategory);
    }

    public interface IVistaReporteService
    {
        IList<string> ObtenerNombreDeReportes(string viewName);
        /// <summary>
        /// Needs the session id, the report name and the presentation the view belongs to.
        /// </summary>
        JalreRex.Presentation.Reporting.VistaReporte ObtenerVistaReporte(string projectSessionId, string reporteNombre, JalreRex.Presentation.ControlPresentation presentation);
        JalreRex.Presentation.Reporting.EncabezadoReporte ObtenerEncabezadoPredeterminado(string projectSessionId);
        void GuardarVistaReporte(string projectSessionId, JalreRex.Presentation.Reporting.VistaReporte vistaReporte);
    }
}

namespace JalreRex.Commons.Services.Reporting.IU
{
    /// <summary>
    /// Members take implicit values 0 through 17 in declaration order, so reordering them changes
    /// their numeric values.
    /// </summary>
    public enum OpcionImpresionReporte
    {
        Catalogos,
        Presupuesto,
        ProgramadeObra,
        CalculoIndirectos,
        ExplosionDeRecursos,
        ProgramadeSuministros,
        PersonalEnIndirectos,
        Escalatoria,
        EscalatoriasPorFactorDePresupuesto,
        EscalatoriaPorFactorExplosion,
        Estimacion,
        EstimacionNormal,
        EstimacionExplosion,
        Conceptos,
        ProgramadeSuministrosActividad,
        ProgramadeSuministrosAgrupador,
        EscalatoriaIndices,
        ConceptosFueraDeCatalogo
    }
}
