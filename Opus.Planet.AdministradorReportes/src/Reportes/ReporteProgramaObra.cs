/*
 * Declares the public "Programa de obra" report on top of ReporteProgramaObraBase.
 * InitializeComponent registers the inherited bands, calculated fields and parameters. The report
 * turns off guide printing each time a project context is set.
 */
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte con el Programa de obra
    /// </summary>
    [DisplayName("Programa de obra")]
    [ReportePublico]
    public class ReporteProgramaObra : ReporteProgramaObraBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructors

        /// <summary>Inicializa una instancia de la clase <see cref="ReporteProgramaObra" />.</summary>
        public ReporteProgramaObra()
        {
            InitializeComponent();
        }

        /// <summary>Inicializa una instancia de la clase <see cref="ReporteProgramaObra" />.</summary>
        public ReporteProgramaObra(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Configura la propiedad de imprimir guías en falso
        /// </summary>
        protected override void OnSetProjectContext()
        {
            // The base call runs first, so the false assigned next takes precedence over any value
            // the base sets.
            base.OnSetProjectContext();
            ImprimirGuias.Value = false;
        }

        #endregion Constructors

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Registers the members inherited from the base class with the report. It turns off
        /// PrintOnEmptyDataSource so nothing prints when the data source is empty.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // ReporteProgramaObra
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
            this.PorcentajeReporte});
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
    }
}
