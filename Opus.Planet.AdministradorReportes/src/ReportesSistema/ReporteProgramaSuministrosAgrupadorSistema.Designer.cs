namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    partial class ReporteProgramaSuministrosAgrupadorSistema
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReporteProgramaSuministrosAgrupadorSistema));
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // ReporteProgramaSuministrosAgrupadorSistema
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador,
            this.EncabezadoDeActividad,
            this.PieDeActividad,
            this.EncabezadoDeTipo,
            this.PieDeTipo,
            this.EncabezadoDeInsumo,
            this.PieDeInsumo});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.BarraPeriodo,
            this.CantidadPeriodo,
            this.ImportePeriodo,
            this.PorcentajePeriodo,
            this.FechaInicioPeriodo,
            this.FechaFinPeriodo,
            this.PorcentajeReporte});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Nivel,
            this.Escala,
            this.TipoDePorcentajes,
            this.IncluirMateriales,
            this.IncluirManoDeObra,
            this.IncluirHerramienta,
            this.IncluirEquipo,
            this.IncluirAuxiliares,
            this.IncluirMatrices,
            this.IncluirFletes,
            this.IncluirSubcontratos,
            this.Ordenarpor,
            this.CombinarDatosOrdenados,
            this.FormatoEncabezados,
            this.ImprimirGuias});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
