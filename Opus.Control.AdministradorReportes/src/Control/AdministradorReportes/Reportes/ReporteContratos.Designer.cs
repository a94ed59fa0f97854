namespace Opus.Control.AdministradorReportes.Reportes
{
    partial class ReporteContratos
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Tareas = new DevExpress.XtraReports.UI.DetailBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.Contratos = new DevExpress.XtraReports.Parameters.Parameter();
            this.PieDeDetalle = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.ReportFooterTareas = new DevExpress.XtraReports.UI.ReportFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteContrato);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Tareas,
            this.PieDeAgrupador,
            this.EncabezadoDeAgrupador,
            this.ReportFooterTareas});
            this.DetailReport.DataMember = "Tarea";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Dpi = 254F;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // Tareas
            // 
            this.Tareas.Dpi = 254F;
            this.Tareas.HeightF = 30.79173F;
            this.Tareas.HierarchyPrintOptions.Indent = 50.8F;
            this.Tareas.Name = "Tareas";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.Dpi = 254F;
            this.PieDeAgrupador.HeightF = 24.77077F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.Dpi = 254F;
            this.EncabezadoDeAgrupador.HeightF = 28.37488F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // ImprimirTodo
            // 
            this.ImprimirTodo.Description = "Imprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";
            // 
            // Contratos
            // 
            this.Contratos.Description = "Contratos";
            this.Contratos.Name = "Contratos";
            // 
            // PieDeDetalle
            // 
            this.PieDeDetalle.Dpi = 254F;
            this.PieDeDetalle.HeightF = 0.9582748F;
            this.PieDeDetalle.Name = "PieDeDetalle";
            // 
            // ReportFooterTareas
            // 
            this.ReportFooterTareas.Dpi = 254F;
            this.ReportFooterTareas.HeightF = 29.83353F;
            this.ReportFooterTareas.Name = "ReportFooterTareas";
            // 
            // ReporteContratos
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport,
            this.PieDeDetalle});
            this.DataMember = "Contrato";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 64, 61);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirTodo,
            this.Contratos});
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.PieDeDetalle, 0);
            this.Controls.SetChildIndex(this.DetailReport, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;

        private DevExpress.XtraReports.UI.DetailBand Tareas;
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter Contratos;

        protected DevExpress.XtraReports.UI.GroupFooterBand PieDeDetalle;
        protected DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
                
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooterTareas;
    }
}
