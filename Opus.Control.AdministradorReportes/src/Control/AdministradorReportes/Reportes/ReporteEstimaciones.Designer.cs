namespace Opus.Control.AdministradorReportes.Reportes
{
    using Datos;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using Domain.Contratos;
    using JalreRex.Commons.Services.Reporting.Custom;
    using JalreRex.Commons.Services.Reporting.Custom.Servicios;
    using JalreRex.Domain;
    using Jalrerex.Container;
    using JalreRex.Gui;
    using NHibernate;
    using NHibernate.Criterion;
    using NHibernate.Transform;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class ReporteEstimaciones
    {
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Avances;

        #region Designer generated code
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
        private DevExpress.XtraReports.Parameters.Parameter Estimacion;
        private DevExpress.XtraReports.Parameters.Parameter Contratos;
        private DevExpress.XtraReports.Parameters.Parameter PorFecha;
        private DevExpress.XtraReports.Parameters.Parameter FechaDesde;
        private DevExpress.XtraReports.Parameters.Parameter FechaHasta;
        public DevExpress.XtraReports.Parameters.Parameter ParamAmbito;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooterAvances;

        /// <summary>
        /// Método necesario para la compatibilidad con el Diseñador.
        /// No se puede modificar el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            DetailReport = new DetailReportBand();
            Avances = new DetailBand();
            EncabezadoDeAgrupador = new GroupHeaderBand();
            PieDeAgrupador = new GroupFooterBand();
            Estimacion = new Parameter();
            Contratos = new Parameter();
            PorFecha = new Parameter();
            FechaDesde = new Parameter();
            FechaHasta = new Parameter();
            ParamAmbito = new Parameter();
            ReportFooterAvances = new ReportFooterBand();
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            bindingSource.DataSource = typeof(DatosReporteEstimaciones);
            // 
            // PieDeReporte
            // 
            PieDeReporte.HeightF = 21.875F;
            // 
            // DetailReport
            // 
            DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Avances,
            EncabezadoDeAgrupador,
            PieDeAgrupador,
            ReportFooterAvances});
            DetailReport.DataMember = "Avance";
            DetailReport.DataSource = bindingSource;
            DetailReport.Dpi = 254F;
            DetailReport.Level = 0;
            DetailReport.Name = "DetailReport";
            // 
            // Avances
            // 
            Avances.Dpi = 254F;
            Avances.HeightF = 0.9582748F;
            Avances.HierarchyPrintOptions.Indent = 50.8F;
            Avances.Name = "Avances";
            // 
            // EncabezadoDeAgrupador
            // 
            EncabezadoDeAgrupador.Dpi = 254F;
            EncabezadoDeAgrupador.HeightF = 1.91655F;
            EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            PieDeAgrupador.Dpi = 254F;
            PieDeAgrupador.HeightF = 0F;
            PieDeAgrupador.Name = "PieDeAgrupador";

            // 
            // Estimacion
            // 
            Estimacion.Description = "Estimación";
            Estimacion.Name = "Estimacion";

            // 
            // Contratos
            // 
            Contratos.Description = "Contratos";
            Contratos.Name = "Contratos";
            // 
            // PorFecha
            // 
            PorFecha.Description = "Por fechas";
            PorFecha.Name = "PorFecha";
            PorFecha.Type = typeof(bool);
            PorFecha.ValueInfo = "True";
            // 
            // FechaDesde
            // 
            FechaDesde.Description = "Fecha desde";
            FechaDesde.Name = "FechaDesde";
            FechaDesde.Type = typeof(System.DateTime);
            // 
            // FechaHasta
            // 
            FechaHasta.Description = "Fecha hasta";
            FechaHasta.Name = "FechaHasta";
            FechaHasta.Type = typeof(System.DateTime);
            // 
            // ParamAmbito
            // 
            ParamAmbito.Description = "Incluir los avances";
            ParamAmbito.Name = "ParamAmbito";
            ParamAmbito.Type = typeof(AmbitoEstimacion);
            ParamAmbito.ValueInfo = "Todos";
            // 
            // ReportFooterAvances
            // 
            ReportFooterAvances.Dpi = 254F;
            ReportFooterAvances.HeightF = 0.7292836F;
            ReportFooterAvances.Name = "ReportFooterAvances";
            // 
            // ReporteEstimaciones
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detalle,
            EncabezadoDeReporte,
            EncabezadoDePagina,
            PieDeReporte,
            PieDePagina,
            DetailReport});
            DataMember = "Estimacion";
            Margins = new System.Drawing.Printing.Margins(99, 100, 64, 61);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { PorFecha, FechaDesde, FechaHasta, Contratos, ParamAmbito });

            Version = "19.1";

            Controls.SetChildIndex(this.DetailReport, 0);
            Controls.SetChildIndex(this.PieDePagina, 0);
            Controls.SetChildIndex(this.PieDeReporte, 0);
            Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
