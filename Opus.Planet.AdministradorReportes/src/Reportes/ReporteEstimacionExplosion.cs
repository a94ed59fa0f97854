/*
 * Produces the resource explosion report for one estimate the user picks. Before the parameter
 * dialog appears, the estimate parameter gets a lookup editor that lists every estimate and
 * rejects an empty or zero choice. PreparaReporte applies the grouping and order, loads the chosen
 * estimate, and has PreprocesaExplosionEstimacion turn its non-zero volumes into costed concepts,
 * explode them into resources and sort them. The result is then bound as the report's data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Windows.Forms;

using DevExpress.XtraPrinting;
using DevExpress.Data.Filtering;

using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

using JalreRex.Commons.Services.Reporting.Custom;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessComponents.Services;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessComponents.Repositories;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;

namespace Opus.Planet.AdministradorReportes.Reportes
{
	[ReportePublico()]
	[DisplayName("Explosión de estimación")]
	public partial class ReporteEstimacionExplosion : ReporteEstimacionExplosionBase
	{
		#region ReporteEstimacionExplosion()
		public ReporteEstimacionExplosion()
		{
			InitializeComponent();
		}
		#endregion

		#region ReporteEstimacionExplosion(IContainer container)
		public ReporteEstimacionExplosion(IContainer container)
			: base(container)
		{
			container.Add(this);
			InitializeComponent();
		}
		#endregion

		#region PreparaReporte()
		public override bool PreparaReporte()
		{
			// Grouping and order are applied from the parameter values before the base preparation
			// and before any data is loaded.
			ServicioReportesRecursos.ProcesaAgrupacionYFiltroReportesRecursos(this, (ERRecursosAgrupacion)ParamAgrupacion.Value, (ERRecursosOrden)ParamOrden.Value);

			base.PreparaReporte();

			var est = new NHEstimacionesRepository(ProjectContext.ProjectSessionId);
			// The estimate must be stored before PreprocesaExplosionEstimacion runs, because that
			// method reads DatosReporte.Estimacion to fetch the volumes.
			DatosReporte.Estimacion = est.GetBusinessObject((int)ParamEstimacion.Value);
			
			DatosReporte.Explosion = PreprocesaExplosionEstimacion();

			// Binding comes last, once both Estimacion and Explosion are filled.
			bindingSource.DataSource = DatosReporte;

			return true;
		}
		#endregion

		#region PreprocesaExplosionEstimacion()
		protected virtual List<DetalleExplosionPresupuesto> PreprocesaExplosionEstimacion()
		{
			var parametros = new ServicioExplosionPorPresupuesto(ProjectContext.ProjectSessionId, new ParametrosDeExplosionArgs(NivelDeExplosion.TodosLosInsumos, null));
			var conceptos = parametros.ObtenerConceptos(ProjectContext.ProjectSessionId, new List<int>(), FiltroOrigenRenglon.Presupuesto);
			var proyPropuesta = new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId).ObtenerProyectoPropuesta();

			// Keeps estimate rows that are not PartidaCP and have a non-zero volume, then
			// inner-joins them to the concepts by Oid. A row with no matching concept is dropped,
			// and each matching concept yields its own row. Quantity is the estimated volume,
			// while costs, prices and budget are copied from the concept.
			var conceptosExplosionar = (from v in
								((from v in new EstimacionesService(ProjectContext.ProjectSessionId).ObtenerVolumenesEstimacion(proyPropuesta, DatosReporte.Estimacion).Cast<VolumenEstimacionVista>() 
									where TipoDeRenglonPresupuesto.PartidaCP != v.Tipo && v.VolumenDeEstimacion != 0 select v).ToList())
											join c in conceptos on v.Oid equals c.Oid
											select new ConceptoParaExplosion
											{
												Oid = v.Oid,
												ClaveDeRenglon = v.ClaveDeConcepto,
												ConceptoOid = v.RecursoConceptoId,
												Tipo = v.Tipo,
												Cantidad = v.VolumenDeEstimacion,
												CostoBase = c.CostoBase,
												CostoBaseMn = c.CostoBaseMn,
												CostoBaseMe = c.CostoBaseMe,
												PrecioUnitario = c.PrecioUnitario,
												PrecioUnitarioMonedaNacional = c.PrecioUnitarioMonedaNacional,
												PrecioUnitarioMonedaExtranjera = c.PrecioUnitarioMonedaExtranjera,
												Presupuesto = c.Presupuesto
											}).ToList();

			PresupuestoParaExplosion explosion = parametros.ExplotarPorPresupuesto(conceptosExplosionar, true);
			// Any order value other than PorClave sorts by resource description.
			var listaFinal = (ERRecursosOrden)ParamOrden.Value == ERRecursosOrden.PorClave
										? explosion.DetallesExplosionables.OrderBy(rec => rec.Recurso.Clave).ToList()
										: explosion.DetallesExplosionables.OrderBy(rec => rec.Recurso.Descripcion).ToList();

			return listaFinal;
		}
		#endregion

		#region CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
		/// <summary>
		/// The estimate list is loaded once and goes only to the editor of ParamEstimacion.
		/// </summary>
		protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
		{
			base.CustomOnParametersRequestBeforeShow(e);

			var estimaciones = ObtenerDatosProyeccionEstimaciones();

			foreach (ParameterInfo pInfo in e.ParametersInformation)
			{
				if (pInfo.Parameter.Name == ParamEstimacion.Name)
				{
					LookUpEdit luEstimacion = GetLookUpEditEstimacion();
					luEstimacion.Properties.DataSource = estimaciones;
					pInfo.Editor = luEstimacion;
				}
			}
		}
		#endregion

		#region GetLookUpEditEstimacion()
		/// <summary>
		/// The editor shows the estimate number and stores the estimate's Oid, which PreparaReporte
		/// casts to int and passes to the repository.
		/// </summary>
		public LookUpEdit GetLookUpEditEstimacion()
		{
			LookUpEdit luEditor = new LookUpEdit();
			luEditor.Properties.DisplayMember = "Numero";
			luEditor.Properties.ValueMember = "Oid";
			luEditor.Properties.Columns.Add(new LookUpColumnInfo("Numero", 0, "Estimación"));
			luEditor.Properties.Columns.Add(new LookUpColumnInfo("Clave", 0, "Clave"));

			luEditor.Properties.NullText = "<Seleccione la estimación>";
			luEditor.Validating += new System.ComponentModel.CancelEventHandler(LookUpEditOid_Validating);

			return luEditor;
		}
		#endregion

		#region LookUpEditOid_Validating
		void LookUpEditOid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Null and 0 both count as no selection, and 0 is the parameter's default, so the user
			// must pick an estimate before the value is accepted.
			if (((LookUpEdit)sender).EditValue == null || (int)((LookUpEdit)sender).EditValue == 0)
			{
				((LookUpEdit)sender).ErrorText = "Debe proporcionar una estimación.";
				e.Cancel = true;
			}
			else
				((LookUpEdit)sender).ErrorText = String.Empty;
		}
		#endregion

		#region ObtenerDatosProyeccionEstimaciones()
		/// <summary>
		/// The cast assumes the repository returns a List&lt;Estimacion&gt;.
		/// </summary>
		public virtual List<Estimacion> ObtenerDatosProyeccionEstimaciones()
		{
			var emRepository = new NHEstimacionesRepository(ProjectContext.ProjectSessionId);

			return (List<Estimacion>)emRepository.GetBusinessObjectList();
		}
		#endregion
	}
}
