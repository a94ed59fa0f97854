/*
 * Builds a schedule report of the grouping tasks at a chosen level, showing their amounts and
 * accumulated figures for each period. When the project context is set, OnSetProjectContext reads
 * the execution plan's start and end dates and writes them into the FechaInicial and FechaFinal
 * parameters. PreparaReporte then fetches the groupers for the ParamNivel level and sums their
 * programmed totals. It builds a schedule from the project calendar and runs the WBS service to
 * build the hierarchy bands. Next the program service binds the period bands, using one adapter
 * per Tarea. Finally it binds the WBS-sorted groupers to the binding source. The parameters must
 * hold values before PreparaReporte runs, because it unboxes them directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using JalreRex.Domain;
using NHibernate;
using Opus.BusinessComponents.Services;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.AdministradorReportes.Servicios;
using Opus.Control.Domain.Implementation;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Gantt;
using Rango = Opus.Control.Domain.PlanDeEjecucion.Rango<System.DateTime>;

namespace Opus.Control.AdministradorReportes.Reportes
{
	/// <summary>
	/// Este reporte emplea agrupadores para mostrar información acerca del programa de obra.
	/// Aqui, se pueden visualizar los agrupadores con su costo y sus costos acumulados para 
	/// cada período, así como su información en porcentaje solamente.
	/// </summary>
	[DisplayName("Programa de obra por agrupador")]
	[ReportePublico]
	public class ReporteProgramaObraAgrupador : ReporteModulo2Base
	{
		#region campos
		/// <summary>
		/// Container for designer components; Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected DevExpress.XtraReports.UI.DetailBand Detail;
		protected DevExpress.XtraReports.UI.TopMarginBand TopMargin;
		protected DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
		protected CalculatedField CantidadPeriodo;
		protected CalculatedField ImportePeriodo;
		protected CalculatedField PorcentajePeriodo;
		/// <summary>
		/// Periodicity of the report columns; the same value goes to the program service and to
		/// every adapter, so their period sizes agree.
		/// </summary>
		protected DevExpress.XtraReports.Parameters.Parameter Escala;
		/// <summary>
		/// Seeded from the execution plan in OnSetProjectContext and unboxed as DateTime in
		/// PreparaReporte, where a null value would throw.
		/// </summary>
		protected DevExpress.XtraReports.Parameters.Parameter FechaInicial;
		protected DevExpress.XtraReports.Parameters.Parameter FechaFinal;
		protected DevExpress.XtraReports.Parameters.Parameter FormatoEncabezados;
		protected DevExpress.XtraReports.Parameters.Parameter ImprimirGuias;
		protected CalculatedField FechaInicioPeriodo;
		protected CalculatedField FechaFinPeriodo;
		protected DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
		protected DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
		/// <summary>
		/// Grouper level passed to ObtenAgrupadoresPorNivel; the designer default is 1.
		/// </summary>
		protected DevExpress.XtraReports.Parameters.Parameter ParamNivel;
		#endregion
		#region constructores

		/// <summary>
		/// Inicializa el reporte.
		/// </summary>
		public ReporteProgramaObraAgrupador() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Inicializa el reporte con un contenedor de dependencias.
		/// </summary>
		/// <param name="container"></param>
		public ReporteProgramaObraAgrupador(IContainer container) : base()
		{
			// Registering with the container means that disposing the container also disposes this
			// report.
			container.Add(this);
			InitializeComponent();
		}

		#endregion

		#region métodos publicos

		/// <summary>
		/// Ajusta las fechas del reporte por defecto en base al programa de obra.
		/// </summary>
		protected override void OnSetProjectContext()
		{
			base.OnSetProjectContext();

			//Ajustar las fechas por defecto del reporte en base al programa de obra del proyecto.
			var rangoDeFechaPO = this.ObtenerRangoDeFechaDelProgramaDeObra();
			// If the project query found no row, these receive the values of a freshly constructed
			// Rango.
			this.FechaInicial.Value = rangoDeFechaPO.Inferior;
			this.FechaFinal.Value = rangoDeFechaPO.Superior;
		}

		/// <summary>
		/// Obtiene el rango de fechas del programa de obra.
		/// </summary>
		/// <returns>Rango de fechas del programa de obra.</returns>
		public Rango ObtenerRangoDeFechaDelProgramaDeObra()
		{
			var retorno = new Rango();

			// A separate session serves only this query and is closed by the using block.
			using (ISession s = this.ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
			{
				// Selecting two properties makes each row an object array holding start and end;
				// only the first row is read.
				var resultado = s.CreateQuery("select p.InicioPlanDeEjecucion, p.TerminoPlanDeEjecucion from CProyecto p").List();
				
				if (resultado.Count > 0)
				{
					var fechas = resultado[0] as Object[];
					
					// The as cast yields null for a row that is not an array, leaving the range
					// untouched.
					if (fechas != null)
					{
						// Direct unboxing, so a null date column throws instead of being skipped.
						retorno.Inferior = (DateTime) fechas[0];
						retorno.Superior = (DateTime) fechas[1];
					}
				}
			}
			return retorno;
		}

		/// <summary>
		/// Realiza la preparación del reporte.
		/// </summary>
		/// <returns></returns>
		public override bool PreparaReporte()
		{
			// The base result is ignored; this method returns true on every path that does not
			// throw.
			base.PreparaReporte();
			var datosReporte = new DatosReporteProgramaObraAgrupador();
			this.CargaDatosProyecto(datosReporte);

			//Abrir la sesión a la base de datos
			using (ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
			{
				IList<Tarea> listaDeAgrupadores = new List<Tarea>();
				IList<Tarea> listaContenedora = new List<Tarea>();
				decimal importeReporte;
				
				
				(listaDeAgrupadores, listaContenedora) = PresupuestoService.ObtenAgrupadoresPorNivel(ProjectContext, (int) ParamNivel.Value);
			
				// Report-wide total handed to every adapter; for example, groupers programmed at
				// 300 and 700 give 1000. An empty level gives 0.
				importeReporte = listaDeAgrupadores.Sum(t => t.TotalProgramado);

				// The calendar is loaded and the schedule is built once, then shared by every
				// adapter created in the factory below.
				Calendario cal = new RepositorioCalendario(ProjectContext.ProjectDataContext).GetCalendario();
				var schedule = ScheduleService.CreateScheduleWithCalendar(cal);
				
				// generamos la jerarquía de agrupadores usando el servicio WBS y básicamente utilizamos los parámetros fuerzas //

				new ServicioReportesWBS<Tarea, int, TipoRenglon>
					(
						this,
						"",
						"",
						"RenglonPadre",
						"Agrupador",
						listaContenedora,
						(a) => a.Indice,
						TipoRenglon.Agrupador,
						false
					).ProcesaReporteConWBS();
			
				// obtenemos los datos para cada tarea/agrupador sobre los distintos períodos //
				
				new ServicioReportesPrograma
					(
						this,
						ReportTarget,
						(DateTime) this.FechaInicial.Value,
						(DateTime) this.FechaFinal.Value,
						(JalreRex.Commons.Data.Programacion.Periodicidad) this.Escala.Value,
						Opus.Planet.AdministradorReportes.Reportes.TipoPorcentajes.Acumulados,
						(Opus.Planet.AdministradorReportes.Reportes.FormatoEncabezados) this.FormatoEncabezados.Value,
						(bool) this.ImprimirGuias.Value,
						(o) =>
						{
							// The factory receives each row object the program service processes;
							// only Tarea rows are supported.
							if (o is Tarea t)
							{
								// The closure captures the schedule, the current Escala value and
								// importeReporte computed above.
								return new TareaProgramableAdapter(schedule, t, (Periodicidad) this.Escala.Value, DecInfo, importeReporte);
							}
							// Any non-Tarea row aborts report preparation with this exception.
							throw new Exception("El reporte de Programa de suministros no soporta " +
							                    "IProgramableReportable para otros tipos además de RenglonDePresupuesto");
						}
					).ProcesaBandasConBindingsPeriodos();
				
				// pasamos la lista de mov de los agrupadores al Binding source //

				datosReporte.AgrDetalle = listaDeAgrupadores.OrderBy((a) => a.WBS).ToList();
				// Assigned inside the session block so the groupers are bound while the session is
				// still open; AgrDetalle matches the DataMember of the report and its calculated
				// fields.
				this.bindingSource.DataSource = datosReporte;
			}
			return true;
		}

		#endregion

		#region métodos protegidos
		
		/// <summary>
		/// Realiza la liberación de recursos usados por el reporte.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// When called from a finalizer (disposing false), managed components are left alone.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Inicializa el reporte.
		/// </summary>
		private void InitializeComponent()
		{
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
			this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
			this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
			this.CantidadPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
			this.ImportePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
			this.PorcentajePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
			this.Escala = new DevExpress.XtraReports.Parameters.Parameter();
			this.FechaInicial = new DevExpress.XtraReports.Parameters.Parameter();
			this.FechaFinal = new DevExpress.XtraReports.Parameters.Parameter();
			this.FormatoEncabezados = new DevExpress.XtraReports.Parameters.Parameter();
			this.ImprimirGuias = new DevExpress.XtraReports.Parameters.Parameter();
			this.FechaInicioPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
			this.FechaFinPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
			this.ParamNivel = new DevExpress.XtraReports.Parameters.Parameter();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// bindingSource
			// 
			this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteProgramaObraAgrupador);
			// 
			// Detalle
			// 
			this.Detalle.HeightF = 19.79167F;
			// 
			// Detail
			// 
			this.Detail.Name = "Detail";
			// 
			// TopMargin
			// 
			this.TopMargin.Name = "TopMargin";
			// 
			// BottomMargin
			// 
			this.BottomMargin.Name = "BottomMargin";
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
			// CantidadPeriodo
			// 
			this.CantidadPeriodo.DataMember = "AgrDetalle";
			this.CantidadPeriodo.Name = "CantidadPeriodo";
			// 
			// ImportePeriodo
			// 
			this.ImportePeriodo.DataMember = "AgrDetalle";
			this.ImportePeriodo.Name = "ImportePeriodo";
			// 
			// PorcentajePeriodo
			// 
			this.PorcentajePeriodo.DataMember = "AgrDetalle";
			this.PorcentajePeriodo.Name = "PorcentajePeriodo";
			// 
			// Escala
			// 
			this.Escala.Description = "Escala";
			this.Escala.Name = "Escala";
			this.Escala.Type = typeof(Periodicidad);
			this.Escala.ValueInfo = "Mensual";
			// 
			// FechaInicial
			// 
			this.FechaInicial.Description = "Fecha inicial";
			this.FechaInicial.Name = "FechaInicial";
			this.FechaInicial.Type = typeof(System.DateTime);
			// 
			// FechaFinal
			// 
			this.FechaFinal.Description = "Fecha final";
			this.FechaFinal.Name = "FechaFinal";
			this.FechaFinal.Type = typeof(System.DateTime);
			// 
			// FormatoEncabezados
			// 
			this.FormatoEncabezados.Description = "Formato de los encabezados";
			this.FormatoEncabezados.Name = "FormatoEncabezados";
			this.FormatoEncabezados.Type = typeof(Opus.Control.AdministradorReportes.Reportes.FormatoEncabezados);
			this.FormatoEncabezados.ValueInfo = "Calendario";
			// 
			// ImprimirGuias
			// 
			this.ImprimirGuias.Description = "Imprimir guias de períodos";
			this.ImprimirGuias.Name = "ImprimirGuias";
			this.ImprimirGuias.Type = typeof(bool);
			this.ImprimirGuias.ValueInfo = "False";
			this.ImprimirGuias.Visible = false;
			// 
			// FechaInicioPeriodo
			// 
			this.FechaInicioPeriodo.DisplayName = "FechaInicioPeriodo";
			this.FechaInicioPeriodo.FieldType = DevExpress.XtraReports.UI.FieldType.DateTime;
			this.FechaInicioPeriodo.Name = "FechaInicioPeriodo";
			// 
			// FechaFinPeriodo
			// 
			this.FechaFinPeriodo.DisplayName = "FechaFinPeriodo";
			this.FechaFinPeriodo.FieldType = DevExpress.XtraReports.UI.FieldType.DateTime;
			this.FechaFinPeriodo.Name = "FechaFinPeriodo";
			// 
			// ParamNivel
			// 
			this.ParamNivel.Description = "Nivel de agrupadores (0-10)";
			this.ParamNivel.Name = "ParamNivel";
			this.ParamNivel.Type = typeof(int);
			this.ParamNivel.ValueInfo = "1";
			// 
			// ReporteProgramaObraAgrupador
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
			this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.CantidadPeriodo,
            this.ImportePeriodo,
            this.PorcentajePeriodo,
            this.FechaInicioPeriodo,
            this.FechaFinPeriodo});
			this.DataMember = "AgrDetalle";
			this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ParamNivel,
            this.Escala,
            this.FechaInicial,
            this.FechaFinal,
            this.FormatoEncabezados,
            this.ImprimirGuias});
			this.ReportPrintOptions.PrintOnEmptyDataSource = false;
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

		#endregion Windows Form Designer generated code
	}
}
