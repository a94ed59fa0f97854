/*
 * Prints a report with one master row per contract of type Obra or SubContrato and, under each,
 * the estimations payable on that contract. PreparaReporte loads the contracts, binds datosReporte
 * to bindingSource and subscribes Reporte_DataSourceRowChanged. Each time the report moves to
 * another contract row, that handler queries that contract's estimations and refills the shared
 * Estimacion list, which the detail band reads. PreparaReporte must therefore run before the
 * report is printed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using NHibernate.Criterion;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.Commons;
using Opus.Control.Domain.Contratos;

namespace Opus.Control.AdministradorReportes.Reportes
{
	[ReportePublico]
	[DisplayName("Reporte estimaciones por contrato")]
	public class ReporteEstimacionesPorContrato : ReporteModulo2Base
	{
		/// <summary>
		/// Holds the master list Contrato and the Estimacion list, which is refilled for each
		/// contract row.
		/// </summary>
		DatosReporteEstimacionesPorContrato datosReporte;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
		private DevExpress.XtraReports.UI.DetailBand Movimientos;
		protected DevExpress.XtraReports.UI.ReportHeaderBand ReportHeaderEstimacion;
		protected DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderEstimacion;
		protected DevExpress.XtraReports.UI.GroupFooterBand GroupFooterEstimacion;
		protected DevExpress.XtraReports.UI.ReportFooterBand ReportFooterEstimacion;

		public ReporteEstimacionesPorContrato()
		{
			InitializeComponent();
			datosReporte = new DatosReporteEstimacionesPorContrato();
		}

		public ReporteEstimacionesPorContrato(System.ComponentModel.IContainer container)
		{
			datosReporte = new DatosReporteEstimacionesPorContrato();
			container.Add(this);
			InitializeComponent();
		}

		public override bool PreparaReporte()
		{
			this.CargaDatosProyecto(datosReporte);

			base.PreparaReporte();
			using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
			{
				// The criteria keeps only contracts whose TipoContrato is Obra or SubContrato, so
				// other contract types never reach the report.
				IList<Contrato> contratos = session.CreateCriteria<Contrato>()
				.Add(Restrictions.Or(Restrictions.Eq("TipoContrato", TipoContrato.Obra),
				Restrictions.Eq("TipoContrato", TipoContrato.SubContrato))).List<Contrato>();
				datosReporte.Contrato = contratos;
			}

			bindingSource.DataSource = datosReporte;
			// Without this subscription, Estimacion would stay empty and every contract would
			// print with no estimations.
			DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.Reporte_DataSourceRowChanged);

			return true;
		}

		void Reporte_DataSourceRowChanged(object sender, DevExpress.XtraReports.UI.DataSourceRowEventArgs e)
		{
			// CurrentRow indexes datosReporte.Contrato, the list bound as the master DataMember
			// "Contrato", so row 2 of the report is the contract at index 2.
			int row = e.CurrentRow;

			using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
			{
				var contrato = datosReporte.Contrato[row];
				var estimaciones = session.CreateCriteria<EstimacionPorPagar>().Add(Restrictions.Eq("Contrato", contrato)).List<EstimacionPorPagar>();
				// Clearing first keeps estimations from accumulating across contracts; without it,
				// the third contract would also list those of the first two.
				datosReporte.Estimacion.Clear();
				estimaciones.ToList().ForEach(c => datosReporte.Estimacion.Add(c));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
			Movimientos = new DevExpress.XtraReports.UI.DetailBand();
			ReportHeaderEstimacion = new DevExpress.XtraReports.UI.ReportHeaderBand();
			GroupHeaderEstimacion = new DevExpress.XtraReports.UI.GroupHeaderBand();
			GroupFooterEstimacion = new DevExpress.XtraReports.UI.GroupFooterBand();
			ReportFooterEstimacion = new DevExpress.XtraReports.UI.ReportFooterBand();
			((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			PieDeReporte.HeightF = 21.875f;
			DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Movimientos, ReportHeaderEstimacion, GroupHeaderEstimacion, GroupFooterEstimacion, ReportFooterEstimacion });
			DetailReport.DataMember = "Estimacion";
			DetailReport.DataSource = bindingSource;
			DetailReport.Dpi = 254f;
			DetailReport.Level = 0;
			DetailReport.Name = "DetailReport";
			Movimientos.Dpi = 254f;
			Movimientos.HeightF = 0.9582748f;
			Movimientos.HierarchyPrintOptions.Indent = 50.8f;
			Movimientos.Name = "Movimientos";
			ReportHeaderEstimacion.Dpi = 254f;
			ReportHeaderEstimacion.HeightF = 3.604108f;
			ReportHeaderEstimacion.Name = "ReportHeaderEstimacion";
			GroupHeaderEstimacion.Dpi = 254f;
			GroupHeaderEstimacion.HeightF = 2.645833f;
			GroupHeaderEstimacion.Name = "GroupHeaderEstimacion";
			GroupFooterEstimacion.Dpi = 254f;
			GroupFooterEstimacion.HeightF = 1.687559f;
			GroupFooterEstimacion.Name = "GroupFooterEstimacion";
			ReportFooterEstimacion.Dpi = 254f;
			ReportFooterEstimacion.HeightF = 2.645833f;
			ReportFooterEstimacion.Name = "ReportFooterEstimacion";
			Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detalle, EncabezadoDeReporte, EncabezadoDePagina, PieDeReporte, PieDePagina, DetailReport });
			Bookmark = "ReporteEstimacionesPorContrato";
			DataMember = "Contrato";
			Margins = new System.Drawing.Printing.Margins(99, 100, 64, 61);
			Version = "19.1";
			Controls.SetChildIndex(DetailReport, 0);
			Controls.SetChildIndex(PieDePagina, 0);
			Controls.SetChildIndex(PieDeReporte, 0);
			Controls.SetChildIndex(EncabezadoDePagina, 0);
			Controls.SetChildIndex(EncabezadoDeReporte, 0);
			Controls.SetChildIndex(Detalle, 0);
			((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
			((System.ComponentModel.ISupportInitialize)this).EndInit();
		}
	}
}
