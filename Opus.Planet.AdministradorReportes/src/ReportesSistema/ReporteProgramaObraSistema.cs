/*
 * Builds the activity-level construction-schedule report on its base class and applies
 * presentation formatting to its bands. PreprocesaReporte loads decimal data, then hands the
 * report to a Gantt reporting service that adjusts the grouper label, the schedule controls, the
 * group-header period controls and tagged controls. The ProcesarWBS override gives the WBS service
 * the AfterFormatReport callback, which formats each band from the presentation row for its level.
 * It then formats the detail and footer bands from the Level 0 row. OnProcessControlToFormatRow is
 * the shared filter that keeps period tables and cells out of row formatting.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Jalrerex.Commons.Services.VisualReporting;
using JalreRex.Presentation;
using Opus.Planet.AdministradorReportes.Properties;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Planet.AdministradorReportes.Services;
using System.Drawing.Printing;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    /// <summary>
    /// Activity-level construction-schedule report. Unlike the grouped variant, it applies
    /// monochrome in the container constructor and formats detail, group footer and report footer
    /// from the Level 0 presentation row.
    /// </summary>
    public class ReporteProgramaObraSistema : ReporteProgramaObraBase, IReporteSistema
    {

        /// <summary>
        /// Only builds the designer components. The report is not added to a container and no
        /// monochrome pass runs.
        /// </summary>
        public ReporteProgramaObraSistema()
        {
            InitializeComponent();
        }

        public ReporteProgramaObraSistema(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            // Monochrome is applied only through this constructor. The parameterless constructor
            // skips it. It runs after InitializeComponent so the bands exist.
            if (Configuracion.AplicarColor == ColorEnImpresion.Monocromatico)
            {
                // Works on the bands that InitializeComponent has just created.
                ServicioManejoDeTags<ReporteModulo1Base> servicioManejoDeTags = new ServicioManejoDeTags<ReporteModulo1Base>(this);
                servicioManejoDeTags.AplicarMonocromatico();
            }
        }

        /// <summary>
        /// Both casts throw if the translation service or its presentation has another type. A null
        /// presentation passes through the casts, so every caller tests for null first.
        /// </summary>
        private TreeControlPresentation ViewPresentation
        {
            get { return (TreeControlPresentation)(((ServicioTraduccionVistaAReporte)(ServicioTraduccionBaseAReporte)).ViewPresentation); }
        }

        /// <summary>
        /// Unlike the grouped report, this version clears no quantity or unit-price bindings.
        /// </summary>
        public void PreprocesaReporte()
        {
            CargaDatosDecimales();

            var servicioReporteSistema = new ServicioReportesSistemaConGantt<ReporteModulo1Base>(this, Configuracion,
                (ServicioTraduccionVistaAReporte)ServicioTraduccionBaseAReporte, DecInfo);

            // The "Agrupador" label is adjusted so that activities show their WBS numbering.
            servicioReporteSistema.ProcesaLabelDeAgrupadorConWBSParaActividades("Agrupador");

            servicioReporteSistema.ProcesarControlesProgramaDeObra();
            servicioReporteSistema.CreaControlesPeriodoEnAgrupador("EncabezadoDeAgrupador", "RenglonPadre.BarraPeriodo");
            servicioReporteSistema.ProcesaTagEspeciales();
        }

        protected override void ProcesarWBS(ServicioReportesWBS<Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto, int, Opus.BusinessDomain.Presupuesto.TipoDeRenglonPresupuesto> servicioWBS)
        {
            // WBS formatting runs first. The Level 0 formatting below is then applied to the
            // detail, group footer and report footer bands.
            servicioWBS.ProcesaReporteConWBS(AfterFormatReport);

            // In Fila format, or with no presentation, only the formatting done in the WBS
            // callback applies.
            if (ViewPresentation != null && ViewPresentation.TipoDeFormato == TipoDeFormato.Renglon)
            {
                ServicioManejoDeTags<ReporteModulo1Base> servicioManejoDeTags = new ServicioManejoDeTags<ReporteModulo1Base>(this);
                // Takes the first row with Level 0. If there is none, the detail and footer bands
                // keep their designed formatting.
                var row = ViewPresentation.Rows.FirstOrDefault(r => r.Level == 0);
                if (row != null)
                {
                    // Color follows the presentation only on the detail band. The footers always
                    // get formatting without presentation colors.
                    servicioManejoDeTags.ProcesarFormatoRow(Bands[BandKind.Detail], row, Configuracion.AplicarColor == ColorEnImpresion.FormatoDePresentacion, OnProcessControlToFormatRow);
                    // Passing false keeps presentation colors off the footers, whatever the color
                    // mode is.
                    servicioManejoDeTags.ProcesarFormatoRow(Bands[BandKind.GroupFooter], row, false, OnProcessControlToFormatRow);
                    servicioManejoDeTags.ProcesarFormatoRow(Bands[BandKind.ReportFooter], row, false, OnProcessControlToFormatRow);
                }


            }
        }

        /// <summary>
        /// Runs once for each band the WBS service formats. For example, a band at nivel 2 takes
        /// the presentation row with Level 3.
        /// </summary>
        private void AfterFormatReport(DevExpress.XtraReports.UI.Band band, int nivel)
        {
            var servicioManejoTags = new ServicioManejoDeTags<ReporteModulo1Base>(this);

            if (ViewPresentation != null && ViewPresentation.TipoDeFormato == TipoDeFormato.Renglon)
            {
                // WBS level nivel maps to presentation row Level nivel+1. Level 0 is reserved for
                // the detail band formatted in ProcesarWBS.
                var row = ViewPresentation.Rows.FirstOrDefault(r => r.Level == nivel + 1);
                if (row != null)
                {

                    servicioManejoTags.ProcesarFormatoRow(band, row, Configuracion.AplicarColor == ColorEnImpresion.FormatoDePresentacion, OnProcessControlToFormatRow);
                }
            }
            else if (ViewPresentation != null && ViewPresentation.TipoDeFormato == TipoDeFormato.Fila)
            {
                // Format types other than Renglon and Fila leave the band unchanged.
                if (band is DevExpress.XtraReports.UI.GroupBand)
                    servicioManejoTags.ProcesaBoldRow(band);
            }
        }

        /// <summary>
        /// Excludes period tables and cells from row formatting, matching by case-insensitive
        /// substring of the control name.
        /// </summary>
        private bool OnProcessControlToFormatRow(XRControl control)
        {
            // For example, a control named "cellDatosPeriodo1" upper-cases to "CELLDATOSPERIODO1"
            // and matches, so it keeps its own styling.
            if (control.Name.ToUpper().Contains("TABLEDATOSPERIODO") || control.Name.ToUpper().Contains("TABLADATOSPER")
                || control.Name.ToUpper().Contains("TABLEFOOTERPERIODO") || control.Name.ToUpper().Contains("CELLDATOSPERIODO")
                 || control.Name.ToUpper().Contains("CELLAGRUPADORPERIODO") || control.Name.ToUpper().Contains("CELLPIEAGRUPADORPERIODO"))
                return false;

            // Returning true lets the row's font and colors be applied to this control.
            return true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.calculatedFieldPieDePreciosPersonalizado = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // calculatedFieldPieDePreciosPersonalizado
            // 
            this.calculatedFieldPieDePreciosPersonalizado.DataMember = "Actividad";
            this.calculatedFieldPieDePreciosPersonalizado.Expression = "Iif([PieDePreciosPersonalizado]=1, \'Si\' , \'No\')";
            this.calculatedFieldPieDePreciosPersonalizado.Name = "calculatedFieldPieDePreciosPersonalizado";
            // 
            // ReporteProgramaObraSistema
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.CantidadPeriodo,
            this.ImportePeriodo,
            this.PorcentajePeriodo,
            this.FechaInicioPeriodo,
            this.FechaFinPeriodo,
            this.PorcentajeReporte,
            this.calculatedFieldPieDePreciosPersonalizado});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Escala,
            this.TipoDePorcentajes,
            this.FormatoEncabezados,
            this.ImprimirGuias});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Yields 'Si' when the Actividad row's PieDePreciosPersonalizado equals 1 and 'No'
        /// otherwise, as set in InitializeComponent.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField calculatedFieldPieDePreciosPersonalizado;

        /// <summary>
        /// Components are disposed only on an explicit dispose with a non-null container, and the
        /// base report is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }


}
