using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.Data.Filtering;

namespace Opus.Planet.AdministradorReportes.Reportes
{
	partial class ReporteEstimacionExplosion
	{
		private System.ComponentModel.IContainer components = null;

		#region Disposed
		/// <summary>
		/// Free other resources.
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

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.EncabezadoDeAgrupacion = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.PieDeAgrupacion = new DevExpress.XtraReports.UI.GroupFooterBand();
			this.ParamEstimacion = new DevExpress.XtraReports.Parameters.Parameter();
			this.ParamAgrupacion = new DevExpress.XtraReports.Parameters.Parameter();
			this.NombreAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
			this.FamiliaConDefault = new DevExpress.XtraReports.UI.CalculatedField();
			this.ParamOrden = new DevExpress.XtraReports.Parameters.Parameter();
			this.DatoAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// EncabezadoDeAgrupacion
			// 
			this.EncabezadoDeAgrupacion.Dpi = 254F;
			this.EncabezadoDeAgrupacion.HeightF = 45F;
			this.EncabezadoDeAgrupacion.Name = "EncabezadoDeAgrupacion";
			// 
			// PieDeAgrupacion
			// 
			this.PieDeAgrupacion.Dpi = 254F;
			this.PieDeAgrupacion.HeightF = 45F;
			this.PieDeAgrupacion.Name = "PieDeAgrupacion";
			// 
			// ParamEstimacion
			// 
			this.ParamEstimacion.Description = "Estimación";
			this.ParamEstimacion.Name = "ParamEstimacion";
			this.ParamEstimacion.Type = typeof(int);
			this.ParamEstimacion.ValueInfo = "0";
			// 
			// ParamAgrupacion
			// 
			this.ParamAgrupacion.Description = "Agrupar por";
			this.ParamAgrupacion.Name = "ParamAgrupacion";
			this.ParamAgrupacion.Type = typeof(ERRecursosAgrupacion);
			this.ParamAgrupacion.ValueInfo = "SinAgrupar";
			// 
			// NombreAgrupacion
			// 
			this.NombreAgrupacion.DisplayName = "NombreAgrupacion";
			this.NombreAgrupacion.Expression = "iif(ToInt([Parameters.ParamAgrupacion])==1, \'Recurso.Tipo\', \'Recurso.Familia\')";
			this.NombreAgrupacion.Name = "NombreAgrupacion";
			// 
			// FamiliaConDefault
			// 
			this.FamiliaConDefault.DataMember = "Explosion";
			this.FamiliaConDefault.DisplayName = "FamiliaConDefault";
			this.FamiliaConDefault.Expression = "Iif(Trim([Recurso.Familia])==?, \'SIN FAMILIA\', [Recurso.Familia])";
			this.FamiliaConDefault.FieldType = DevExpress.XtraReports.UI.FieldType.String;
			this.FamiliaConDefault.Name = "FamiliaConDefault";
			// 
			// ParamOrden
			// 
			this.ParamOrden.Description = "Ordenar por";
			this.ParamOrden.Name = "ParamOrden";
			this.ParamOrden.Type = typeof(ERRecursosOrden);
			this.ParamOrden.ValueInfo = "PorClave";
			// 
			// DatoAgrupacion
			// 
			this.DatoAgrupacion.DataMember = "Explosion";
			this.DatoAgrupacion.Expression = "iif(ToInt([Parameters.ParamAgrupacion]) == 1, [Recurso.Naturaleza.Alias], [FamiliaCon" +
    "Default])";
			this.DatoAgrupacion.Name = "DatoAgrupacion";
			// 
			// ReporteEstimacionExplosion
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
				this.EncabezadoDeAgrupacion,
				this.PieDeAgrupacion});
			this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
			this.DatoAgrupacion,
            this.NombreAgrupacion,
						this.FamiliaConDefault});
			this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ParamEstimacion,
                this.ParamAgrupacion,
		    this.ParamOrden});
			this.ReportPrintOptions.PrintOnEmptyDataSource = false;
			this.Version = "19.1";
			this.Controls.SetChildIndex(this.PieDeAgrupacion, 0);
			this.Controls.SetChildIndex(this.EncabezadoDeAgrupacion, 0);
			this.Controls.SetChildIndex(this.PieDePagina, 0);
			this.Controls.SetChildIndex(this.PieDeReporte, 0);
			this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
			this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
			this.Controls.SetChildIndex(this.Detalle, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion

		private GroupHeaderBand EncabezadoDeAgrupacion;
		private GroupFooterBand PieDeAgrupacion;
		public DevExpress.XtraReports.Parameters.Parameter ParamEstimacion;
		public DevExpress.XtraReports.Parameters.Parameter ParamAgrupacion;
		public DevExpress.XtraReports.Parameters.Parameter ParamOrden;
		private CalculatedField NombreAgrupacion;
		private CalculatedField FamiliaConDefault;
		private CalculatedField DatoAgrupacion;
	}

}
