/*
 * Common base for input explosion reports. It binds to a DatosReporteExplosionInsumos object with
 * Explosion as the data member, and each PreparaReporte creates a fresh data object and fills it
 * with project data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.Data.Filtering;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Planet.AdministradorReportes.Datos;

namespace Opus.Planet.AdministradorReportes.Reportes
{
	public class ReporteExplosionInsumosBase : ReporteModulo1Base
	{
		protected DatosReporteExplosionInsumos DatosReporte;
		private System.ComponentModel.IContainer components;

		#region ReporteExplosionInsumosBase()
		public ReporteExplosionInsumosBase()
		{
			InitializeComponent();
		}
		#endregion
		#region ReporteExplosionInsumosBase(IContainer container)
		public ReporteExplosionInsumosBase(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		#endregion

		#region PreparaReporte()
		public override bool PreparaReporte()
		{
			// The base preparation and the project data load share one open workspace session,
			// which is closed when the block ends.
			using (ProjectContext.WorkSpaceDataSession.OpenSession())
			{
				base.PreparaReporte();

				// A new data object on every preparation, so values from an earlier run are not
				// kept.
				DatosReporte = new DatosReporteExplosionInsumos();
				CargaDatosProyecto(DatosReporte);
			}

			return true;
		}
		#endregion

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
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteExplosionInsumos);
			// 
			// ReporteExplosionInsumosBase
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
			this.Detalle,
			this.EncabezadoDeReporte,
			this.EncabezadoDePagina,
			this.PieDeReporte,
				this.PieDePagina});
			this.DataMember = "Explosion";
			this.ReportPrintOptions.PrintOnEmptyDataSource = false;
			this.Version = "19.1";
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion
	}
}
