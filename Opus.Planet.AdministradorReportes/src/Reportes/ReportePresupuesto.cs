using System.ComponentModel;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;
using DevExpress.XtraReports.Parameters;
using JalreRex.Commons.Services.Reporting.Custom;
using NHibernate.Criterion;
using Opus.BusinessDomain;
using JalreRex.Commons.Data;

namespace Opus.Planet.AdministradorReportes.Reportes
{
	/// <summary>
	/// Reporte de presupuesto
	/// </summary>
	[DisplayName("Presupuesto")] // Título a mostrar en la lista de reportes para generar. Si no se especifica se toma el nombre de la clase.
	[ReportePublicoAttribute] // Permite invocar a esta clase en desde Ecoplus a través de los métodos del servicio de reportes.
	public class ReportePresupuesto : ReportePresupuestoBase
	{
		private System.ComponentModel.IContainer components;

		public ReportePresupuesto()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adds the report to the given container so that it is disposed along with the container.
		/// </summary>
		public ReportePresupuesto(System.ComponentModel.IContainer container)
		{
			container.Add(this);

			InitializeComponent();
		}

		/// <summary>
		/// Se ejecuta cuando se debe de preparar el reporte.
		/// </summary>
		/// <returns>Indica si el reporte se pudo preparar adecuadamente o no.</returns>
		public override bool PreparaReporte()
		{
			// Llamar el procesa base
			base.PreparaReporte();

			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// bindingSource
			// 
			this.bindingSource.DataSource = typeof(DatosReportePresupuesto);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

	}
}
