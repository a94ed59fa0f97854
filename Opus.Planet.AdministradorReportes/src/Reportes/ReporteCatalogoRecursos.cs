/*
 * Builds a catalog of resources from the project's data for a DevExpress report. PreparaReporte
 * opens a data session, runs the base preparation and fixes the group bands from the grouping
 * parameter. It then queries Recurso through NHibernate, filtering by the selected resource types
 * and composition and ordering by key or description. The resulting list is bound to the report.
 * InitializeComponent must run first, because it creates the parameters, group bands and
 * calculated fields that PreparaReporte reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.Parameters;
using JalreRex.Commons.Services.Reporting.Custom;
using Jalrerex.Windows.ProjectSession;
using NHibernate;
using NHibernate.Criterion;
using Opus.BusinessDomain;
using Opus.Commons.Services;
using Opus.Planet.AdministradorReportes.Datos;

namespace Opus.Planet.AdministradorReportes.Reportes
{
	/// <summary>
	/// Reporte del catálogo de recursos
	/// </summary>
	[DisplayName("Catálogo de recursos")] // Título a mostrar en la lista de reportes para generar. Si no se especifica se toma el nombre de la clase.
	[ReportePublico] // Permite invocar a esta clase en desde Ecoplus a través de los métodos del servicio de reportes.
	public class ReporteCatalogoRecursos : ReporteCatalogoRecursosBase
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraReports.Parameters.Parameter ComposicionDeInsumo;
		private DevExpress.XtraReports.Parameters.Parameter IncluirMateriales;
		private DevExpress.XtraReports.Parameters.Parameter IncluirManoDeObra;
		private DevExpress.XtraReports.Parameters.Parameter IncluirHerramienta;
		private DevExpress.XtraReports.Parameters.Parameter IncluirEquipo;
		private DevExpress.XtraReports.Parameters.Parameter IncluirAuxiliares;
		private DevExpress.XtraReports.Parameters.Parameter IncluirMatrices;
		private DevExpress.XtraReports.Parameters.Parameter Agrupacion;
		private DevExpress.XtraReports.Parameters.Parameter Orden;
		private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupacion;
		private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupacion;
		/// <summary>
		/// Replaces a blank or whitespace-only family with 'SIN FAMILIA', so resources with no
		/// family still fall into one named group.
		/// </summary>
		private DevExpress.XtraReports.UI.CalculatedField FamiliaConDefault;
		/// <summary>
		/// Yields Naturaleza.Alias when the grouping parameter's integer value is 1, otherwise
		/// FamiliaConDefault, so the group header text follows the chosen grouping.
		/// </summary>
		private DevExpress.XtraReports.UI.CalculatedField DatoAgrupacion;
		private DevExpress.XtraReports.UI.CalculatedField NombreAgrupacion;
		private DevExpress.XtraReports.Parameters.Parameter IncluirFletes;
		private DevExpress.XtraReports.Parameters.Parameter IncluirSubcontratos;

		/// <summary>
		/// Indica el nombre de la vista que registrará dentro de los reportes a generar
		/// </summary>
		public override string viewDescriptorName { get { return Modulo1Const.ViewDescriptorVistaRecursosTodos; } }

		public ReporteCatalogoRecursos()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Se ejecuta cuando se debe de preparar el reporte.
		/// </summary>
		/// <returns>Indica si el reporte se pudo preparar adecuadamente o no.</returns>
		public override bool PreparaReporte()
		{
			// The session lives only inside this block, so the query must be executed into a list
			// before the block ends.
			using (ISession session = ProjectContext.WorkSpaceDataSession.OpenSession())
			{
				base.PreparaReporte();

				// Preparar las bandas de grupo
				string propiedadAgrupacion = null;
				// A grouping value other than PorTipo or PorFamilia leaves propiedadAgrupacion
				// null, which removes both group bands.
				switch ((ERRecursosAgrupacion)Agrupacion.Value)
				{
					case ERRecursosAgrupacion.PorTipo:
						propiedadAgrupacion = "Naturaleza.TipoRecurso";
						break;
					case ERRecursosAgrupacion.PorFamilia:
						propiedadAgrupacion = "Familia";
						break;
				}

				if (propiedadAgrupacion != null)
				{
					// Clearing first means a repeated preparation replaces the group field rather
					// than adding a second one.
					EncabezadoDeAgrupacion.GroupFields.Clear();
					EncabezadoDeAgrupacion.GroupFields.Add(new DevExpress.XtraReports.UI.GroupField(propiedadAgrupacion));
				}
				else
				{
					// Header and footer are removed together, so ungrouped output shows neither
					// group band.
					Report.Bands.Remove(EncabezadoDeAgrupacion);
					Report.Bands.Remove(PieDeAgrupacion);
				}

				//Crear datos e igualarlos a los datos del reporte
				var datosReporte = new DatosReporteListadoRecursos();
				CargaDatosProyecto(datosReporte);

				// Preparar query
				var criteria = session.CreateCriteria(typeof(Opus.BusinessDomain.Recursos.Recurso));

				// Each checked type flag adds one alternative, so a resource passes if its Tipo
				// equals any selected type.
				var disjunctionTipoProceso = Restrictions.Disjunction();

				if ((bool)IncluirMateriales.Value)
				{
					disjunctionTipoProceso.Add(Restrictions.Eq("Tipo", Opus.BusinessDomain.Recursos.TipoDeRecurso.Material));
				}
				if ((bool)IncluirManoDeObra.Value)
				{
					disjunctionTipoProceso.Add(Restrictions.Eq("Tipo", Opus.BusinessDomain.Recursos.TipoDeRecurso.ManoDeObra));
				}
				if ((bool)IncluirHerramienta.Value)
				{
					disjunctionTipoProceso.Add(Restrictions.Eq("Tipo", Opus.BusinessDomain.Recursos.TipoDeRecurso.Herramienta));
				}
				if ((bool)IncluirEquipo.Value)
				{
					// One flag covers two types, so checking equipment brings in both Equipo and
					// EquipoCostoHorario resources.
					disjunctionTipoProceso.Add(Restrictions.Eq("Tipo", Opus.BusinessDomain.Recursos.TipoDeRecurso.Equipo));
					disjunctionTipoProceso.Add(Restrictions.Eq("Tipo", Opus.BusinessDomain.Recursos.TipoDeRecurso.EquipoCostoHorario));
				}
				if ((bool)IncluirAuxiliares.Value)
				{
					disjunctionTipoProceso.Add(Restrictions.Eq("Tipo", Opus.BusinessDomain.Recursos.TipoDeRecurso.Auxiliar));
				}
				if ((bool)IncluirMatrices.Value)
				{
					disjunctionTipoProceso.Add(Restrictions.Eq("Tipo", Opus.BusinessDomain.Recursos.TipoDeRecurso.Concepto));
				}
				if ((bool)IncluirFletes.Value)
				{
					disjunctionTipoProceso.Add(Restrictions.Eq("Tipo", Opus.BusinessDomain.Recursos.TipoDeRecurso.Flete));
				}
				if ((bool)IncluirSubcontratos.Value)
				{
					disjunctionTipoProceso.Add(Restrictions.Eq("Tipo", Opus.BusinessDomain.Recursos.TipoDeRecurso.Contrato));
				}

				// Tipos de composición
				var disjunctionComposicion = Restrictions.Disjunction();
				// Todos selects both simple and compound resources. Any other value matches neither
				// branch and leaves this disjunction empty.
				if ((ERRecursosComposicion)ComposicionDeInsumo.Value == ERRecursosComposicion.Simples ||
				    (ERRecursosComposicion)ComposicionDeInsumo.Value == ERRecursosComposicion.Todos)
				{
					disjunctionComposicion.Add(Restrictions.Eq("Composicion", Opus.BusinessDomain.Recursos.ComposicionDeRecurso.Simple));
				}
				if ((ERRecursosComposicion)ComposicionDeInsumo.Value == ERRecursosComposicion.Compuestos ||
				    (ERRecursosComposicion)ComposicionDeInsumo.Value == ERRecursosComposicion.Todos)
				{
					disjunctionComposicion.Add(Restrictions.Eq("Composicion", Opus.BusinessDomain.Recursos.ComposicionDeRecurso.Compuesto));
				}

				// The two alternative sets are joined with AND, so a resource must match both a
				// selected type and a selected composition. For example, with only materials
				// checked and Simples chosen, only simple materials are returned.
				criteria.Add(Restrictions.And(disjunctionComposicion, disjunctionTipoProceso));

				// Any Orden value other than PorClave sorts by Descripcion, and both orders are
				// ascending.
				criteria.AddOrder((ERRecursosOrden) Orden.Value == ERRecursosOrden.PorClave
					? new Order("Clave", true)
					: new Order("Descripcion", true));

				// List executes the query immediately, so the data is loaded while the session is
				// still open.
				datosReporte.Recurso = criteria.List<Opus.BusinessDomain.Recursos.Recurso>();

				// The whole data object is bound, and DataMember "Recurso" set in
				// InitializeComponent selects this list for the detail band.
				bindingSource.DataSource = datosReporte;
			}

			// The method returns true whether or not the query found any rows.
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

		/// <summary>
		/// Sets the parameter defaults through ValueInfo: most type flags are on, freight and
		/// subcontracts are off, and the order defaults to PorClave. It also disables printing on
		/// an empty data source.
		/// </summary>
		private void InitializeComponent()
		{
			this.ComposicionDeInsumo = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirMateriales = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirManoDeObra = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirHerramienta = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirEquipo = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirAuxiliares = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirMatrices = new DevExpress.XtraReports.Parameters.Parameter();
			this.Agrupacion = new DevExpress.XtraReports.Parameters.Parameter();
			this.EncabezadoDeAgrupacion = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.PieDeAgrupacion = new DevExpress.XtraReports.UI.GroupFooterBand();
			this.Orden = new DevExpress.XtraReports.Parameters.Parameter();
			this.FamiliaConDefault = new DevExpress.XtraReports.UI.CalculatedField();
			this.DatoAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
			this.NombreAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
			this.IncluirFletes = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// bindingSource
			// 
			this.bindingSource.DataSource = typeof(DatosReporteListadoRecursos);
			// 
			// Detalle
			// 
			this.Detalle.HeightF = 13.62502F;
			this.Detalle.Scripts.OnBeforePrint = "Detalle_BeforePrint";
			// 
			// EncabezadoDeReporte
			// 
			this.EncabezadoDeReporte.HeightF = 23F;
			// 
			// EncabezadoDePagina
			// 
			this.EncabezadoDePagina.HeightF = 23F;
			// 
			// PieDeReporte
			// 
			this.PieDeReporte.HeightF = 24.04165F;
			// 
			// ComposicionDeInsumo
			// 
			this.ComposicionDeInsumo.Description = "Composición de insumos";
			this.ComposicionDeInsumo.Name = "ComposicionDeInsumo";
			this.ComposicionDeInsumo.Type = typeof(ERRecursosComposicion);
			this.ComposicionDeInsumo.ValueInfo = "Basico";
			// 
			// IncluirMateriales
			// 
			this.IncluirMateriales.Description = "Incluir Materiales";
			this.IncluirMateriales.Name = "IncluirMateriales";
			this.IncluirMateriales.Type = typeof(bool);
			this.IncluirMateriales.ValueInfo = "True";
			// 
			// IncluirManoDeObra
			// 
			this.IncluirManoDeObra.Description = "Incluir mano de obra";
			this.IncluirManoDeObra.Name = "IncluirManoDeObra";
			this.IncluirManoDeObra.Type = typeof(bool);
			this.IncluirManoDeObra.ValueInfo = "True";
			// 
			// IncluirHerramienta
			// 
			this.IncluirHerramienta.Description = "Incluir herramienta";
			this.IncluirHerramienta.Name = "IncluirHerramienta";
			this.IncluirHerramienta.Type = typeof(bool);
			this.IncluirHerramienta.ValueInfo = "True";
			// 
			// IncluirEquipo
			// 
			this.IncluirEquipo.Description = "Incluir equipos";
			this.IncluirEquipo.Name = "IncluirEquipo";
			this.IncluirEquipo.Type = typeof(bool);
			this.IncluirEquipo.ValueInfo = "True";
			// 
			// IncluirAuxiliares
			// 
			this.IncluirAuxiliares.Description = "Incluir auxiliares";
			this.IncluirAuxiliares.Name = "IncluirAuxiliares";
			this.IncluirAuxiliares.Type = typeof(bool);
			this.IncluirAuxiliares.ValueInfo = "True";
			// 
			// IncluirMatrices
			// 
			this.IncluirMatrices.Description = "Incluir matrices";
			this.IncluirMatrices.Name = "IncluirMatrices";
			this.IncluirMatrices.Type = typeof(bool);
			this.IncluirMatrices.ValueInfo = "0";
			// 
			// Agrupacion
			// 
			this.Agrupacion.Description = "Agrupar por";
			this.Agrupacion.Name = "Agrupacion";
			this.Agrupacion.Type = typeof(ERRecursosAgrupacion);
			this.Agrupacion.ValueInfo = "ETipoAgrupacion.SinAgrupar";
			// 
			// EncabezadoDeAgrupacion
			// 
			this.EncabezadoDeAgrupacion.HeightF = 23F;
			this.EncabezadoDeAgrupacion.Name = "EncabezadoDeAgrupacion";
			// 
			// PieDeAgrupacion
			// 
			this.PieDeAgrupacion.HeightF = 26.04167F;
			this.PieDeAgrupacion.Name = "PieDeAgrupacion";
			// 
			// Orden
			// 
			this.Orden.Description = "Ordenar por";
			this.Orden.Name = "Orden";
			this.Orden.Type = typeof(ERRecursosOrden);
			this.Orden.ValueInfo = "PorClave";
			// 
			// FamiliaConDefault
			// 
			this.FamiliaConDefault.DataMember = "Recurso";
			this.FamiliaConDefault.DisplayName = "FamiliaConDefault";
			this.FamiliaConDefault.Expression = "Iif(Trim([Familia])==?, 'SIN FAMILIA', [Familia])";
			this.FamiliaConDefault.FieldType = DevExpress.XtraReports.UI.FieldType.String;
			this.FamiliaConDefault.Name = "FamiliaConDefault";
			// 
			// DatoAgrupacion
			// 
			this.DatoAgrupacion.DataMember = "Recurso";
			this.DatoAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion]) == 1, [Naturaleza.Alias], [FamiliaConDefault])";
			this.DatoAgrupacion.Name = "DatoAgrupacion";
			// 
			// NombreAgrupacion
			// 
			this.NombreAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion])==1, 'Naturaleza.TipoRecurso', 'Familia')";
			this.NombreAgrupacion.Name = "NombreAgrupacion";
			// 
			// IncluirFletes
			// 
			this.IncluirFletes.Description = "Incluir fletes";
			this.IncluirFletes.Name = "IncluirFletes";
			this.IncluirFletes.Type = typeof(bool);
			this.IncluirFletes.ValueInfo = "False";
			// 
			// IncluirSubcontratos
			// 
			this.IncluirSubcontratos.Description = "Incluir subcontratos";
			this.IncluirSubcontratos.Name = "IncluirSubcontratos";
			this.IncluirSubcontratos.Type = typeof(bool);
			this.IncluirSubcontratos.ValueInfo = "False";
			// 
			// ReporteCatalogoRecursos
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
				this.FamiliaConDefault,
				this.DatoAgrupacion,
				this.NombreAgrupacion});
			this.DataMember = "Recurso";
			this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
				this.ComposicionDeInsumo,
				this.IncluirMateriales,
				this.IncluirManoDeObra,
				this.IncluirHerramienta,
				this.IncluirEquipo,
				this.IncluirAuxiliares,
				this.IncluirMatrices,
				this.IncluirFletes,
				this.IncluirSubcontratos,
				this.Agrupacion,
				this.Orden});
			this.ReportPrintOptions.PrintOnEmptyDataSource = false;
			this.Version = "13.2";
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
	}
}
