/*
 * Prints payments grouped by contract. PreparaReporte loads every payment that has a
 * DocumentoPagado and passes them to GetContratos. GetContratos keeps those whose contract key
 * lies in the ClaveDesde–ClaveHasta range, or all of them when ImprimirTodo is set; it collects
 * each contract once as a master row and records each kept payment with its contract in
 * diccionario. When the report moves to a contract row, Reporte_DataSourceRowChanged refills the
 * Pago list from diccionario. The parameter lookups list contracts by Clave, and checking the
 * first option disables the key editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using NHibernate;
using NHibernate.Criterion;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.Domain.Contratos;

namespace Opus.Control.AdministradorReportes.Reportes
{
	[ReportePublico]
	[DisplayName("Reporte pagos por contrato")]
	public class ReportePagosPorContrato : ReporteModulo2Base
	{
		DatosReportePagosPorContrato datosReporte;
		/// <summary>
		/// Filled only by GetContratos and read on every master row change; Add throws if the same
		/// payment key is added twice.
		/// </summary>
		Dictionary<Pago, Contrato> diccionario = new Dictionary<Pago, Contrato>();
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
		private DevExpress.XtraReports.UI.DetailBand Movimientos;
		private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
		private DevExpress.XtraReports.Parameters.Parameter ClaveDesde;
		private DevExpress.XtraReports.Parameters.Parameter ClaveHasta;

		public ReportePagosPorContrato()
		{
			InitializeComponent();
			datosReporte = new DatosReportePagosPorContrato();
		}

		public ReportePagosPorContrato(System.ComponentModel.IContainer container)
		{
			datosReporte = new DatosReportePagosPorContrato();
			container.Add(this);
			InitializeComponent();
		}

		public override bool PreparaReporte()
		{
			this.CargaDatosProyecto(datosReporte);

			base.PreparaReporte();
			using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
			{
				// Payments without a DocumentoPagado are excluded before any contract filtering.
				var pagos = session.CreateCriteria<Pago>().Add(Restrictions.IsNotNull("DocumentoPagado")).List<Pago>();
				var contratos = GetContratos(pagos);
				datosReporte.Contrato = contratos;
			}

			bindingSource.DataSource = datosReporte;
			DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.Reporte_DataSourceRowChanged);
			
			return true;
		}

		IList<Contrato> GetContratos(IList<Pago> pagos)
		{
			var imprimirTodo = Convert.ToBoolean(Parameters["ImprimirTodo"].Value);
			// Convert.ToString gives String.Empty for a null value, so an unset parameter leaves
			// that end of the range open.
			var claveDesde = Parameters["ClaveDesde"] != null ? Convert.ToString(Parameters["ClaveDesde"].Value) : String.Empty;
			var claveHasta = Parameters["ClaveHasta"] != null ? Convert.ToString(Parameters["ClaveHasta"].Value) : String.Empty;
			System.Collections.Generic.List<Contrato> contratos = new List<Contrato>();
			pagos.ToList().ForEach(p => 
			{
				var contrato = p.GetContrato();
				if (contrato != null)
				{
					// Keys compare with string CompareTo, so the range is inclusive on both ends
					// and ordered by text, not by number: with ClaveDesde "2" and ClaveHasta "3",
					// key "10" falls outside. A blank key leaves that end of the range open.
					var enRango = (string.IsNullOrEmpty(claveDesde) || contrato.Clave.CompareTo(claveDesde) >= 0) && (string.IsNullOrEmpty(claveHasta) || contrato.Clave.CompareTo(claveHasta) <= 0);
					// When ImprimirTodo is true, the key range is ignored and every payment with a
					// contract is kept.
					if (imprimirTodo || enRango)
					{
						// Contracts are compared by Id, so a contract reached through several
						// payments is added once; for example, three payments on contract Id 7
						// give one master row.
						if (contratos.FirstOrDefault(x => x.Id == contrato.Id) == null)
						{
							contratos.Add(contrato);
						}
						// Every kept payment is recorded here, including those whose contract was
						// already in the list.
						diccionario.Add(p, contrato);
					}
				}
			});

			return contratos;
		}

		void Reporte_DataSourceRowChanged(object sender, DevExpress.XtraReports.UI.DataSourceRowEventArgs e)
		{
			int row = e.CurrentRow;
			var contrato = datosReporte.Contrato[row];
			
			// Matches by Id, as in GetContratos, so the payments show under the contract that was
			// found for them.
			var pagos = diccionario.Where(d => d.Value.Id == contrato.Id).Select(d => d.Key);
			// Clearing prevents payments of earlier contracts from printing under the current one.
			datosReporte.Pago.Clear();
			pagos.ToList().ForEach(p => datosReporte.Pago.Add(p));
		}

		protected override object GetParameterDataSource(string parameterName)
		{
			using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
			{
				// Returns all contracts whatever the parameter name; the list is materialized
				// before the session closes.
				return session.CreateCriteria(typeof(Contrato)).List<Contrato>();
			}
		}

		protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
		{
			var columnInfoCollection = new List<LookUpColumnInfo>();
			// Only the two key parameters get Clave and Descripcion columns; any other parameter
			// gets an empty column list.
			if (parameterName == "ClaveDesde" || parameterName == "ClaveHasta")
			{
				columnInfoCollection.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
				columnInfoCollection.Add(new LookUpColumnInfo("Descripcion", 0, "Descripcion"));
			}

			return columnInfoCollection;
		}

		protected override LookUpEdit GetLookUpEdit(string displayMember, string valueMember, List<LookUpColumnInfo> columns)
		{
			var lookUpEdit = new LookUpEdit();
			lookUpEdit.Properties.DisplayMember = displayMember;
			// ValueMember is fixed to "Clave", ignoring valueMember, so the parameter value is the
			// key string that GetContratos compares.
			lookUpEdit.Properties.ValueMember = "Clave";
			columns.ForEach(column => lookUpEdit.Properties.Columns.Add(column));
			lookUpEdit.Properties.NullText = "<Seleccione un elemento>";
			lookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			return lookUpEdit;
		}

		protected override void VerificaCheck()
		{
			// While the first editor's check box is checked, the second and third editors are
			// disabled, because the key range has no effect then.
			ListInfo[1].Editor.Enabled = !(ListInfo[0].Editor as DevExpress.XtraEditors.CheckEdit).Checked;
			ListInfo[2].Editor.Enabled = !(ListInfo[0].Editor as DevExpress.XtraEditors.CheckEdit).Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ImprimirTodo is typed bool with default False; the two key parameters get no explicit
		/// Type.
		/// </summary>
		private void InitializeComponent()
		{
			DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
			Movimientos = new DevExpress.XtraReports.UI.DetailBand();
			ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
			ClaveDesde = new DevExpress.XtraReports.Parameters.Parameter();
			ClaveHasta = new DevExpress.XtraReports.Parameters.Parameter();
			((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			PieDeReporte.HeightF = 21.875f;
			DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Movimientos });
			DetailReport.DataMember = "Pago";
			DetailReport.DataSource = bindingSource;
			DetailReport.Level = 0;
			DetailReport.Name = "DetailReport";
			Movimientos.HeightF = 19.79167f;
			Movimientos.Name = "Movimientos";
			ImprimirTodo.Description = "Imprimir todo";
			ImprimirTodo.Name = "ImprimirTodo";
			ImprimirTodo.Type = typeof(bool);
			ImprimirTodo.ValueInfo = "False";
			ClaveDesde.Description = "ClaveDesde";
			ClaveDesde.Name = "ClaveDesde";
			ClaveHasta.Description = "Clave hasta";
			ClaveHasta.Name = "ClaveHasta";
			Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detalle, EncabezadoDeReporte, EncabezadoDePagina, PieDeReporte, PieDePagina, DetailReport });
			Bookmark = "ReportePagosPorContrato";
			DataMember = "Contrato";
			Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
			Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { ImprimirTodo, ClaveDesde, ClaveHasta });
			Version = "13.2";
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
