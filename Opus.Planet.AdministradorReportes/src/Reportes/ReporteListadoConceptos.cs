using System;
using System.ComponentModel;
using DevExpress.XtraReports.Parameters;
using JalreRex.Commons.Services.Reporting.Custom;
using NHibernate;
using NHibernate.Criterion;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Presupuesto;
using Opus.Planet.AdministradorReportes.Datos;

namespace Opus.Planet.AdministradorReportes.Reportes
{
	/// <summary>
	/// Reporte del listado de conceptos
	/// </summary>
	[DisplayName("Listado de conceptos")] // Título a mostrar en la lista de reportes para generar. Si no se especifica se toma el nombre de la clase.
	[ReportePublico] // Permite invocar a esta clase en desde Ecoplus a través de los métodos del servicio de reportes.
	public class ReporteListadoConceptos : ReporteModulo1Base
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraReports.Parameters.Parameter Orden;

		public ReporteListadoConceptos()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Se ejecuta cuando se debe de preparar el reporte.
		/// </summary>
		/// <returns>Indica si el reporte se pudo preparar adecuadamente o no.</returns>
		public override bool PreparaReporte()
		{
			// The session stays open until the list is loaded and bound; entities read here are
			// used by the report after the using block ends.
			using (ISession session = ProjectContext.WorkSpaceDataSession.OpenSession())
			{
				base.PreparaReporte();

				//Crear datos e igualarlos a los datos del reporte
				var datosReporteListado = new DatosReporteListadoConceptos();
				// Fills the project header data before the rows are loaded.
				CargaDatosProyecto(datosReporteListado);

				// Obtener la información
				var criteria = session
					.CreateCriteria(typeof(RenglonDePresupuesto))
					.Add(Restrictions.Eq("Origen", OrigenRenglon.Presupuesto));
				// The disjunction holds one term, so it filters only to Concepto rows; a further
				// row type would be added as another term here.
				var disjunction = Restrictions.Disjunction();
				disjunction.Add(Restrictions.Eq("Tipo", TipoDeRenglonPresupuesto.PrecioUnitario));
				criteria.Add(disjunction);
				// Any Orden value other than PorClave sorts by description.
				criteria.AddOrder((ERConceptosOrden)Orden.Value == ERConceptosOrden.PorClave
					? new Order("clave", true)
					: new Order("descripcion", true));

				datosReporteListado.Concepto = criteria.List<RenglonDePresupuesto>();

				bindingSource.DataSource = datosReporteListado;
			}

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
			this.Orden = new DevExpress.XtraReports.Parameters.Parameter();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// bindingSource
			// 
			this.bindingSource.DataSource = typeof(DatosReporteListadoConceptos);
			// 
			// Orden
			// 
			this.Orden.Description = "Ordenar por";
			this.Orden.Name = "Orden";
			this.Orden.Type = typeof(ERConceptosOrden);
			this.Orden.ValueInfo = "PorClave";
			// 
			// ReporteListadoConceptos
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.Detalle,
				this.EncabezadoDeReporte,
				this.EncabezadoDePagina,
				this.PieDeReporte,
				this.PieDePagina});
			this.DataMember = "Concepto";
			this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
				this.Orden});
			this.Version = "13.2";
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
	}

}
