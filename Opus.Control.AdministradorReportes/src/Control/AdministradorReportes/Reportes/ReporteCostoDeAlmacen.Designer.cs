namespace Opus.Control.AdministradorReportes.Reportes
{
    partial class ReporteCostoDeAlmacen 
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
            this.Movimientos = new DevExpress.XtraReports.UI.DetailBand();            
            this.PieDeMovimientos = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveDesde = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveHasta = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImporteEntradas = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImporteSalidas = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImporteSaldoExistencias = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteCostoDeAlmacen);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Movimientos,
            this.PieDeMovimientos});
            this.DetailReport.DataMember = "Movimiento";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Level = 0;            
            this.DetailReport.Name = "DetailReport";
            this.DetailReport.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // Movimientos
            // 
            this.Movimientos.HeightF = 19.79167F;            
            this.Movimientos.Name = "Movimientos";
            // 
            // PieDeMovimientos
            // 
            this.PieDeMovimientos.HeightF = 28.125F;
            this.PieDeMovimientos.Name = "PieDeMovimientos";
            // 
            // ImprimirTodo
            // 
            this.ImprimirTodo.Description = "Imprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";
            // 
            // ClaveDesde
            // 
            this.ClaveDesde.Description = "Clave desde";
            this.ClaveDesde.Name = "ClaveDesde";
            // 
            // ClaveHasta
            // 
            this.ClaveHasta.Description = "Clave hasta";
            this.ClaveHasta.Name = "ClaveHasta";
            // 
            // ImporteEntradas
            // 
            this.ImporteEntradas.DataMember = "Material";            
            this.ImporteEntradas.Name = "ImporteEntradas";
            this.ImporteEntradas.GetValue += ImporteEntradas_GetValue;
            // 
            // ImporteSalidas
            // 
            this.ImporteSalidas.DataMember = "Material";
            this.ImporteSalidas.Name = "ImporteSalidas";
            this.ImporteSalidas.GetValue += ImporteSalidas_GetValue;
            // 
            // ImporteSaldoExistencias
            // 
            this.ImporteSaldoExistencias.DataMember = "Material";
            this.ImporteSaldoExistencias.Name = "ImporteSaldoExistencias";
            this.ImporteSaldoExistencias.GetValue += ImporteSaldoExistencias_GetValue;
            // 
            // ReporteCostoDeAlmacen
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport});
            this.Bookmark = "ReporteCostoDeAlmacen";
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.ImporteEntradas,
            this.ImporteSalidas,
            this.ImporteSaldoExistencias});
            this.DataMember = "Material";
            this.DefaultPrinterSettingsUsing.UseLandscape = true;            
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirTodo,
            this.ClaveDesde,
            this.ClaveHasta});
            this.Version = "19.1";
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
        private DevExpress.XtraReports.UI.DetailBand Movimientos;
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter ClaveDesde;
        private DevExpress.XtraReports.Parameters.Parameter ClaveHasta;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeMovimientos;
        private DevExpress.XtraReports.UI.CalculatedField ImporteEntradas;
        private DevExpress.XtraReports.UI.CalculatedField ImporteSalidas;
        private DevExpress.XtraReports.UI.CalculatedField ImporteSaldoExistencias;
    }
}
