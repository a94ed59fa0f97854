/*
 * Defines a system report for the escalation list that reuses the inherited bands, adds
 * zero-height top and bottom margins, and prints nothing when the data source is empty. It adds no
 * field-name mappings and no preprocessing of its own.
 */
using Jalrerex.Commons.Services.VisualReporting;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Reportes;
using System;
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
	public class ReporteListaEscalatoriasSistema : ReporteListaEscalatorias, IReporteSistema
	{
		private System.ComponentModel.IContainer components;

		public ReporteListaEscalatoriasSistema()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Each read builds a new empty dictionary, so entries a caller adds are lost and no field
		/// names are ever remapped.
		/// </summary>
		public Dictionary<string, string> EquivalenciasFieldName {
			get { return new Dictionary<string, string>(); }
		}

		/// <summary>
		/// Left empty, so calling it before printing changes nothing in this report.
		/// </summary>
		public void PreprocesaReporte()
		{
		}

		#region Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Name = "Detail";
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 0F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 0F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // ReporteListaEscalatoriasSistema
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.TopMargin,
            this.BottomMargin});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "13.2";
            this.Controls.SetChildIndex(this.BottomMargin, 0);
            this.Controls.SetChildIndex(this.TopMargin, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        #endregion
	}
}
