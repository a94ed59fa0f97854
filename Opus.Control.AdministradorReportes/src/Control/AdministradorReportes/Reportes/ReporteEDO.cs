/*
 * Builds the organization-structure report from the project's CuentaEDO accounts. PreparaReporte
 * loads every account whose Padre is not null through an NHibernate session and computes WBS codes
 * keyed on LeftIndex. It then sorts the accounts by WBS, gives each one an indented full key and
 * binds the result to the report. GetFullClave builds that key recursively from parent keys and
 * caches it in FullKey, so it depends on the cuentas field already holding the loaded list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;

using DevExpress.XtraReports.UI;

using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using JalreRex.Commons.Services;
using JalreRex.Domain;

using NHibernate.Criterion;

using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.Domain.EstructuraDeOrganizacion;

namespace Opus.Control.AdministradorReportes.Reportes
{
	[DisplayName("Reporte de estructura de organizacion")]
	[ReportePublico]
	public class ReporteEDO : ReporteModulo2Base
	{
		public ReporteEDO()
		{
			this.InitializeComponent();
		}

		public ReporteEDO(IContainer container) 
		{
			container.Add(this);
			this.InitializeComponent();
		}
		/// <summary>
		/// Loaded accounts, shared between PreparaReporte and GetFullClave, which searches this
		/// list by Id.
		/// </summary>
		private IList<CuentaEDO> cuentas;
		public override bool PreparaReporte()
		{
			// The base result is ignored and this method always returns true.
			base.PreparaReporte();

			var datosReporte = new global::Opus.Control.AdministradorReportes.Datos.DatosReporteEDO();
			CargaDatosProyecto(datosReporte);

			using (var sesion = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
			{
				var criteria = sesion.CreateCriteria(typeof(CuentaEDO));

				// A disjunction holding a single restriction acts as that condition alone, so
				// accounts with a null Padre are not loaded.
				var disjuncion = Restrictions.Disjunction();
				disjuncion.Add(Restrictions.IsNotNull("Padre"));
				criteria.Add(disjuncion);

				this.cuentas = criteria.List<CuentaEDO>();
				
				ServicioReportesWBS<CuentaEDO, int, TipoRenglon>.GenerarWBS(this.cuentas, f => f.LeftIndex, TipoRenglon.Partida);
				// The list is reassigned to a sorted copy, and GetFullClave searches the
				// reassigned list.
				cuentas = cuentas.OrderBy(f => f.WBS).ToList();
				foreach (var item in cuentas)
				{
					item.FullKey = GetFullClave(item);
					// Each Nivel adds two leading spaces, so an account at Nivel 2 gets four
					// spaces before its key.
					for (int i = 0; i < item.Nivel; i++)
						item.FullKey = item.FullKey.Insert(0, "  ");
				}
				datosReporte.CuentaEDO = this.cuentas;
				bindingSource.DataSource = datosReporte;
			}
			return true;
		}

		internal string GetFullClave(CuentaEDO item)
		{
			var cuenta = this.cuentas.ToList().Find(c => c.Id == item.Id);
			// A non-empty FullKey is returned unchanged, so each account's key is built at most
			// once.
			if (string.IsNullOrEmpty(cuenta.FullKey))
			{
				// A PadreId of -1 or a Nivel of 0 marks a root, whose key is just its Clave.
				if (cuenta.PadreId != -1 && cuenta.Nivel > 0)
				{
					// A parent absent from the list, such as one excluded by the query, leaves
					// the account with its own Clave.
					var parent = this.cuentas.ToList().Find(c => c.Id == cuenta.PadreId);
					if (parent == null)
					{
						cuenta.FullKey = cuenta.Clave;
						return cuenta.FullKey;
					}
					var cadenaPadre = GetFullClave(parent);
					// For example, a parent key "1" and a Clave "2" give "1-2".
					var cadenaHija = string.Format("{0}{1}{2}", cadenaPadre,"-", cuenta.Clave);
					cuenta.FullKey = cadenaHija;
				}
				else
				{
					cuenta.FullKey = cuenta.Clave;
				}
			}
			return cuenta.FullKey;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
				this.components.Dispose();
			base.Dispose(disposing);
		}

		#region Designer generated code

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
		private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;

		/// <summary>
		/// DataMember "CuentaEDO" binds the detail rows to the property that PreparaReporte fills.
		/// </summary>
		private void InitializeComponent()
		{
			this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// bindingSource
			// 
			this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteEDO);
			// 
			// EncabezadoDeAgrupador
			// 
			this.EncabezadoDeAgrupador.HeightF = 19.79167F;
			this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
			// 
			// PieDeAgrupador
			// 
			this.PieDeAgrupador.HeightF = 19.79167F;
			this.PieDeAgrupador.Name = "PieDeAgrupador";
			// 
			// ReporteEDO
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.Detalle,
				this.EncabezadoDeReporte,
				this.EncabezadoDePagina,
				this.PieDeReporte,
				this.PieDePagina,
				this.EncabezadoDeAgrupador,
				this.PieDeAgrupador});
			this.DataMember = "CuentaEDO";
			this.Version = "13.2";
			this.Controls.SetChildIndex(this.PieDeAgrupador, 0);
			this.Controls.SetChildIndex(this.EncabezadoDeAgrupador, 0);
			this.Controls.SetChildIndex(this.PieDePagina, 0);
			this.Controls.SetChildIndex(this.PieDeReporte, 0);
			this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
			this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
			this.Controls.SetChildIndex(this.Detalle, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		#endregion
	}
}
