/*
 * Prints a work-program report grouped by grouper rows, with Gantt period bars, on top of a shared
 * grouper report base. PreprocesaReporte builds a Gantt-capable report service that lays out the
 * grouper labels with WBS, the program and period controls, and the special tags. Unless
 * configured otherwise, it then strips the bindings of detail controls that show quantities or
 * prices. During WBS processing, AfterFormatReport styles each band from the view's per-level row
 * presentation. Detalle_BeforePrint, wired in InitializeComponent, does the same per detail row at
 * print time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;

using Jalrerex.Commons.Services.VisualReporting;

using JalreRex.Presentation;

using Opus.Planet.AdministradorReportes.Properties;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Planet.AdministradorReportes.Services;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    public class ReporteProgramaObraAgrupadorSistema : ReporteProgramaObraAgrupadorBase, IReporteSistema
    {
        /// <summary>
        /// Binding member names whose detail controls lose their bindings when groupers do not show
        /// quantities; matched exactly and case-sensitively by List.Contains.
        /// </summary>
        List<string> columnasNoImprimibles;

        public ReporteProgramaObraAgrupadorSistema()
        {
            // Both constructors build this same list, so a column added here must be added in the
            // other constructor too.
            columnasNoImprimibles = new List<string>{"Cantidad", "CantidadExtra", "CantidadUnitManoDeObraHh", "CantidadUnitManoDeObraJor", "CantidadProgramada", 
                                                    "PrecioUnitario", "PrecioUnitarioMonedaNacional", "PrecioUnitarioMonedaExtranjera",
                                                    "PrecioUnitarioExtra", "PrecioUnitarioExtraMn", "PrecioUnitarioExtraMe", "PrecioUnitarioTexto", 
                                                    "PrecioUnitarioMonedaNacionalTexto", "PrecioUnitarioMonedaExtranjeraTexto"};

            InitializeComponent();
        }

        public ReporteProgramaObraAgrupadorSistema(System.ComponentModel.IContainer container)
        {
            columnasNoImprimibles = new List<string>{"Cantidad", "CantidadExtra", "CantidadUnitManoDeObraHh", "CantidadUnitManoDeObraJor", "CantidadProgramada", 
                                                    "PrecioUnitario", "PrecioUnitarioMonedaNacional", "PrecioUnitarioMonedaExtranjera",
                                                    "PrecioUnitarioExtra", "PrecioUnitarioExtraMn", "PrecioUnitarioExtraMe", "PrecioUnitarioTexto", 
                                                    "PrecioUnitarioMonedaNacionalTexto", "PrecioUnitarioMonedaExtranjeraTexto"};


            // Registers the report in the container, so disposing the container also disposes the
            // report.
            container.Add(this);
            InitializeComponent();
        }

        private TreeControlPresentation ViewPresentation
        {
            // Double cast evaluated on every access; it throws InvalidCastException if the
            // translation service is not a ServicioTraduccionVistaAReporte or the presentation is
            // not a TreeControlPresentation.
            get { return (TreeControlPresentation)(((ServicioTraduccionVistaAReporte)(ServicioTraduccionBaseAReporte)).ViewPresentation); }
        }

        public void PreprocesaReporte()
        {
            // Runs before the service is built, since the service receives DecInfo.
            CargaDatosDecimales();

            var servicioReporteSistema = new ServicioReportesSistemaConGantt<ReporteModulo1Base>(this, Configuracion,
                (ServicioTraduccionVistaAReporte)ServicioTraduccionBaseAReporte, DecInfo);

            servicioReporteSistema.ProcesaLabelDeAgrupadorConWBSParaActividades("Agrupador");

            servicioReporteSistema.ProcesarControlesProgramaDeObra();
            servicioReporteSistema.CreaControlesPeriodoEnAgrupador("EncabezadoDeAgrupador", "RenglonPadre.BarraPeriodo");
            servicioReporteSistema.ProcesaTagEspeciales();

            // Only detail-band controls are affected; grouper bands keep their bindings.
            if (!Configuracion.CantidadesEnAgrupadores)
                ProcesaTagsEspeciales(Bands[BandKind.Detail],
                    (control, binding) =>
                    {
                        // Only the text after the first dot is compared: "RenglonPadre.Cantidad"
                        // gives pos 12 and "Cantidad", which matches, so the binding is cleared. A
                        // member with no dot leaves bindingMember null, which never matches, so
                        // that control keeps its binding.
                        string bindingMember = null; int pos = binding.DataMember.IndexOf('.');
                        if (pos >= 0) bindingMember = binding.DataMember.Substring(pos + 1);

                        if (columnasNoImprimibles.Contains(bindingMember))
                            control.DataBindings.Clear();
                    });
        }

        protected override void ProcesarWBS(ServicioReportesWBS<Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto, int, Opus.BusinessDomain.Presupuesto.TipoDeRenglonPresupuesto> servicioWBS)
        {
            // Hands AfterFormatReport to the WBS service as the callback it invokes with each band
            // and its level.
            servicioWBS.ProcesaReporteConWBS(AfterFormatReport);
        }

        private void AfterFormatReport(DevExpress.XtraReports.UI.Band band, int nivel)
        {
            var servicioManejoTags = new ServicioManejoDeTags<ReporteModulo1Base>(this);

            if (ViewPresentation != null && ViewPresentation.TipoDeFormato == TipoDeFormato.Renglon)
            {
                // Presentation levels are offset by one because level 0 is kept for concept rows,
                // as Detalle_BeforePrint shows. A band at nivel 0 takes the style of presentation
                // Level 1.
                var row = ViewPresentation.Rows.FirstOrDefault(r => r.Level == nivel + 1);
                if (row != null)
                {
                    // Colors are applied only when the print setting asks for the presentation's
                    // own format.
                    servicioManejoTags.ProcesarFormatoRow(band, row, Configuracion.AplicarColor == ColorEnImpresion.FormatoDePresentacion, OnProcessControlToFormatRow);
                }
            }
            else if (ViewPresentation != null && ViewPresentation.TipoDeFormato == TipoDeFormato.Fila)
            {
                if (band is DevExpress.XtraReports.UI.GroupBand)
                    servicioManejoTags.ProcesaBoldRow(band);
            }
        }

        private bool OnProcessControlToFormatRow(XRControl control)
        {
            // Returning false excludes period tables and cells from row formatting so the Gantt
            // cells keep their own look. The check is a case-insensitive substring match on the
            // control name.
            if (control.Name.ToUpper().Contains("TABLEDATOSPERIODO") || control.Name.ToUpper().Contains("TABLADATOSPER")
                || control.Name.ToUpper().Contains("TABLEFOOTERPERIODO") || control.Name.ToUpper().Contains("CELLDATOSPERIODO")
                 || control.Name.ToUpper().Contains("CELLAGRUPADORPERIODO") || control.Name.ToUpper().Contains("CELLPIEAGRUPADORPERIODO"))
                return false;

            return true;
        }

        private void Detalle_BeforePrint(object sender, PrintEventArgs e)
        {
            if (ViewPresentation != null && ViewPresentation.TipoDeFormato == TipoDeFormato.Renglon)
            {
                var band = (Band)sender;
                // Rows that are not budget rows leave the band unformatted.
                Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto renglon = GetCurrentRow() as Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto;
                if (renglon == null) return;

                var servicioManejoTags = new ServicioManejoDeTags<ReporteModulo1Base>(this);

                RowPresentation rowPresentationDeNivel = null;

                // Expects the band's first control to be a table with at least one row; otherwise
                // the band is left as designed.
                XRTable tabla = band.Controls[0] as XRTable;
                if (tabla == null || tabla.Rows.Count == 0) return;

                XRTableRow fila = tabla.Rows.FirstRow;
                // Concept rows use Level 0 and other rows use Nivel + 1. The entry is cloned so
                // the Font change below does not alter the shared presentation.
                rowPresentationDeNivel = renglon.Tipo == Opus.BusinessDomain.Presupuesto.TipoDeRenglonPresupuesto.Concepto ?
                    ViewPresentation.Rows.FirstOrDefault(r => r.Level == 0)?.Clone() as RowPresentation :
                    ViewPresentation.Rows.FirstOrDefault(r => r.Level == renglon.Nivel + 1)?.Clone() as RowPresentation;
                if (rowPresentationDeNivel != null)
                {
                    // Keeps the presentation's family and style but the table row's size, so the
                    // printed layout does not grow or shrink.
                    rowPresentationDeNivel.Font = new Font(rowPresentationDeNivel.Font.FontFamily, fila.Font.Size, rowPresentationDeNivel.Font.Style);

                    servicioManejoTags.ProcesarFormatoRowInControl(fila, rowPresentationDeNivel, Configuracion.AplicarColor == ColorEnImpresion.FormatoDePresentacion, OnProcessControlToFormatRow);
                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shows "Si" when PieDePreciosPersonalizado equals 1 and "No" otherwise, read from the
        /// AgrDetalle member.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField calculatedFieldPieDePreciosPersonalizado;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, not on finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.calculatedFieldPieDePreciosPersonalizado = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.Detalle.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Detalle_BeforePrint);
            // 
            // calculatedFieldPieDePreciosPersonalizado
            // 
            this.calculatedFieldPieDePreciosPersonalizado.DataMember = "AgrDetalle";
            this.calculatedFieldPieDePreciosPersonalizado.Expression = "Iif([PieDePreciosPersonalizado]=1, \'Si\' , \'No\')";
            this.calculatedFieldPieDePreciosPersonalizado.Name = "calculatedFieldPieDePreciosPersonalizado";
            // 
            // ReporteProgramaObraAgrupadorSistema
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
            this.ParamNivel,
            this.Escala,
            this.TipoDePorcentajes,
            this.FormatoEncabezados,
            this.ImprimirGuias});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
