using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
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
	/// Reporte del programa de suministros
	/// </summary>
	[DisplayName("Programa de suministros")] // Título a mostrar en la lista de reportes para generar. Si no se especifica se toma el nombre de la clase.
	[ReportePublicoAttribute] // Permite invocar a esta clase en desde Ecoplus a través de los métodos del servicio de reportes.
	public class ReporteProgramaSuministros : ReporteProgramaSuministrosBase
	{
		private System.ComponentModel.IContainer components;

		public ReporteProgramaSuministros()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adds the report to the given container so that it is disposed along with the container.
		/// </summary>
		public ReporteProgramaSuministros(System.ComponentModel.IContainer container)
		{
			container.Add(this);

			InitializeComponent();
		}

		protected override void OnSetProjectContext()
		{
			// Desactivar la impresión de guías
			base.OnSetProjectContext();
			ImprimirGuias.Value = false;
		}

		/// <summary>
		/// Se ejecuta cuando se debe de preparar el reporte.
		/// </summary>
		/// <returns>Indica si el reporte se pudo preparar adecuadamente o no.</returns>
		public override bool PreparaReporte()
		{
			// Grouping and order are applied before the base prepares and loads the data, so the
			// data is already arranged when it is read.
			ServicioReportesRecursos.ProcesaAgrupacionYFiltroReportesRecursos(this, (ERRecursosAgrupacion)Agrupacion.Value,
				 (ERRecursosOrden)Orden.Value);

			// Llamar el procesa base
			return base.PreparaReporte();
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
			// ReporteProgramaSuministros
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.Detalle,
				this.EncabezadoDeReporte,
				this.EncabezadoDePagina,
				this.PieDeReporte,
				this.PieDePagina});
			this.Margins = new System.Drawing.Printing.Margins(100, 100, 64, 61);
			this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
				this.Escala,
				this.TipoDePorcentajes,
				this.Agrupacion,
				this.Orden,
				this.FormatoEncabezados,
				this.ImprimirGuias});
			this.ReportPrintOptions.PrintOnEmptyDataSource = false;
			this.Version = "19.1";
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

	}
}
