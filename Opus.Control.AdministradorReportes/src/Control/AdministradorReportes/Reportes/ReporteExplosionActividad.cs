/*
 * Builds the per-activity resource explosion report from the project's tasks. PreparaReporte opens
 * a session, loads every Tarea and explodes the execution plan at the total level. It keeps only
 * the resource types whose Incluir parameters are checked, then sets the ordering and which bands
 * are visible from Ordenarpor. The result is placed in datosReporte, whose Explosion list is the
 * report's DataMember. The constructors create datosReporte before InitializeComponent declares
 * the bands, parameters and binding source.
 */
namespace Opus.Control.AdministradorReportes.Reportes {
    using System;
    using System.Collections.Generic;
    using System.Linq;
  using Opus.Control.Aplicacion.Services.ExplosionDeRecursos;
    using JalreRex.Commons.Services.Reporting.Custom;
    using JalreRex.Commons.Services.Reporting.Custom.Servicios;
    using System.ComponentModel;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using Domain;
    using JalreRex.Commons;
    using JalreRex.Domain;
    using Opus.Control.AdministradorReportes.Datos;
    using Opus.Control.Domain.ExplosionDeRecursos;
    using Opus.Control.Domain.PlanDeEjecucion;

    /// <summary>
    /// Imprime la Explosión de Recursos por Actividad para la Unidad de Obra seleccionada.
    /// </summary>
    [DisplayName("Explosión por actividad")]
    [ReportePublico]
    public class ReporteExplosionActividad : ReporteModulo2Base {
        #region Constructors

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public ReporteExplosionActividad() {
            this.datosReporte = new DatosReporteExplosionActividad();
            this.InitializeComponent();
        }


        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public ReporteExplosionActividad(IContainer container) {
            this.datosReporte = new DatosReporteExplosionActividad();
            // Adding the report to the container lets the container dispose it together with its
            // other components.
            container.Add(this);
            this.InitializeComponent();
        }


        #endregion

        #region Methods

        /// <summary>
        /// Se ejecuta antes de imprimir el reporte.
        /// </summary>
        public override bool PreparaReporte() {
            using (var session = this.ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                base.PreparaReporte();

                // When CombinarDatosOrdenados is true, PreparaTagEncabezadood is passed to
                // ProcesaTagsEspeciales as the callback for tagged controls.
                if ((bool) this.CombinarDatosOrdenados.Value) {
                    this.ProcesaTagsEspeciales(this.PreparaTagEncabezadood);
                }
                this.CargaDatosProyecto(this.datosReporte);

                // No filter is applied, so every Tarea in the session is loaded.
                var tareas =
                    session.CreateCriteria(typeof (Tarea)).List<Tarea>();
                var parametros = (new ParametrosDeExplosionArgs(this.ProjectContext.ProjectDataContext.SessionId, NivelDeExplosion.Total, TipoDeExplosion.PlanDeEjecucion));
                // The service is asked for all six resource types. The user's choice of types is
                // applied afterwards, when the explosion rows are filtered.
                parametros.TiposDeRecursoAdmitidos = this.ObtenerInsumosSeleccionados();

                var datos = (new ServicioExplosion<RecursoAnalizadoActividad>(this.ProjectContext.ProjectDataContext)).ExplotarPlanDeEjecucion(tareas.ToList(), parametros);
	            // Every Incluir parameter defaults to False. With the defaults the list stays
	            // empty, the Where filter keeps no rows, and the report prints no detail.
	            var lista = new List<TipoRecurso>();
	            if ((bool) this.IncluirMateriales.Value) {
	                lista.Add(TipoRecurso.Material);
	            }
	            if ((bool) this.IncluirManoDeObra.Value) {
	                lista.Add(TipoRecurso.ManoDeObra);
	            }
	            if ((bool) this.IncluirEquipo.Value) {
	                lista.Add(TipoRecurso.Equipo);
	            }
                if ((bool)this.IncluirMatrices.Value) {
                    lista.Add(TipoRecurso.Matriz);
                }
	            if ((bool) this.IncluirFletes.Value) {
	                lista.Add(TipoRecurso.Flete);
	            }
	            // The subcontract option maps to TipoRecurso.Servicio.
	            if ((bool) this.IncluirSubcontratos.Value) {
	                lista.Add(TipoRecurso.Servicio);
	            }
	            var explosionFiltrada = datos.Where(c => lista.Contains(c.Recurso.TipoRecurso)).ToList();
                this.datosReporte.Explosion = explosionFiltrada;
                // Ordering by concept hides the per-input bands and generates WBS values on the
                // loaded tasks from their Indice, at the UnidadDeObra row type.
                if ((ERExplosionConceptosOrden) this.Ordenarpor.Value ==
                    ERExplosionConceptosOrden.PorConcepto) {
		            this.EncabezadoDeInsumo.Visible = PieDeInsumo.Visible = false;
                    ServicioReportesWBS<Tarea, int, TipoRenglon>.GenerarWBS(tareas, t => t.Indice, TipoRenglon.UnidadDeObra);
                    tareas = tareas.OrderBy(t => t.WBS).ToList();
                }
                else {
		            // Any value other than PorConcepto takes this branch. It hides the concept and
		            // grouper bands and sorts rows by Recurso.Clave, the same field that
		            // EncabezadoDeInsumo groups on.
		            this.EncabezadoDeAgrupador.Visible = EncabezadoDeConcepto.Visible = PieDeConcepto.Visible =
		                                                                                PieDeAgrupador.Visible = false;
                    this.datosReporte.Explosion = this.datosReporte.Explosion.OrderBy( d => d.Recurso.Clave).ToList();
                }
                // This replaces the type set in InitializeComponent with the filled instance. It
                // must come after the last assignment to Explosion.
                this.bindingSource.DataSource = this.datosReporte;
            }
            return true;
        }

        /// <summary>
        /// A control is set to suppress repeated values in two cases: its binding mentions Concepto
        /// while ordering is PorConcepto, or it mentions Recurso while ordering is PorInsumo. For
        /// example, "Recurso.Clave" under PorInsumo is printed once per run of equal keys.
        /// </summary>
        private void PreparaTagEncabezadood(DevExpress.XtraReports.UI.XRControl control, XRBinding binding) {
            if ((binding.DataMember.Contains("Concepto") && (ERExplosionConceptosOrden)this.Ordenarpor.Value == ERExplosionConceptosOrden.PorConcepto) || (binding.DataMember.Contains("Recurso") && (ERExplosionConceptosOrden)this.Ordenarpor.Value == ERExplosionConceptosOrden.PorInsumo)) {
                control.ProcessDuplicates = ValueSuppressType.Suppress;
            }
        }

        /// <summary>
        /// Regresa una lista de los tipos de insumos que se usarán en la búsqueda.
        /// </summary>
        public List<TipoRecurso> ObtenerInsumosSeleccionados() {
            // The list is fixed and does not read the Incluir parameters.
            return new List<TipoRecurso>() { TipoRecurso.Material, TipoRecurso.ManoDeObra, TipoRecurso.Equipo, TipoRecurso.Matriz, TipoRecurso.Servicio, TipoRecurso.Flete };
        }

        /// <summary>
        /// Liberar los recursos utilizados.
        /// </summary>
        /// <param name="disposing">Si es <c>true</c>, se liberarán los recursos administrados y no.</param>
        protected override void Dispose(bool disposing) {
	        if (disposing && (this.components != null)) {
		        this.components.Dispose();
	        }
	        base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializa los componentes del reporte.
        /// </summary>
        private void InitializeComponent() {
	        this.EncabezadoDeConcepto = new DevExpress.XtraReports.UI.GroupHeaderBand();
	        this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
	        this.PieDeConcepto = new DevExpress.XtraReports.UI.GroupFooterBand();
	        this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
	        this.Ordenarpor = new DevExpress.XtraReports.Parameters.Parameter();
	        this.CombinarDatosOrdenados = new DevExpress.XtraReports.Parameters.Parameter();
	        this.EncabezadoDeTipo = new DevExpress.XtraReports.UI.GroupHeaderBand();
	        this.PieDeTipo = new DevExpress.XtraReports.UI.GroupFooterBand();
	        this.IncluirMateriales = new DevExpress.XtraReports.Parameters.Parameter();
	        this.IncluirManoDeObra = new DevExpress.XtraReports.Parameters.Parameter();
	        this.IncluirEquipo = new DevExpress.XtraReports.Parameters.Parameter();
	        this.IncluirMatrices = new DevExpress.XtraReports.Parameters.Parameter();
	        this.EncabezadoDeInsumo = new DevExpress.XtraReports.UI.GroupHeaderBand();
	        this.PieDeInsumo = new DevExpress.XtraReports.UI.GroupFooterBand();
	        this.IncluirFletes = new DevExpress.XtraReports.Parameters.Parameter();
	        this.IncluirSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
	        this.EncabezadoDeFamilia = new DevExpress.XtraReports.UI.GroupHeaderBand();
	        this.PieDeFamilia = new DevExpress.XtraReports.UI.GroupFooterBand();
	        ( (System.ComponentModel.ISupportInitialize)( this.bindingSource ) ).BeginInit();
	        ( (System.ComponentModel.ISupportInitialize)( this ) ).BeginInit();
	        // 
	        // bindingSource
	        // 
	        this.bindingSource.DataSource = typeof( DatosReporteExplosionActividad );
	        // 
	        // EncabezadoDeConcepto
	        // 
	        this.EncabezadoDeConcepto.GroupFields.AddRange( new DevExpress.XtraReports.UI.GroupField[] {
			        new DevExpress.XtraReports.UI.GroupField( "Concepto.WBS", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending )} );
	        this.EncabezadoDeConcepto.HeightF = 22.91667F;
	        this.EncabezadoDeConcepto.Level = 2;
	        this.EncabezadoDeConcepto.Name = "EncabezadoDeConcepto";
	        // 
	        // EncabezadoDeAgrupador
	        // 
	        this.EncabezadoDeAgrupador.HeightF = 21.875F;
	        this.EncabezadoDeAgrupador.Level = 4;
	        this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
	        // 
	        // PieDeConcepto
	        // 
	        this.PieDeConcepto.HeightF = 21.875F;
	        this.PieDeConcepto.Level = 2;
	        this.PieDeConcepto.Name = "PieDeConcepto";
	        // 
	        // PieDeAgrupador
	        // 
	        this.PieDeAgrupador.HeightF = 20.83333F;
	        this.PieDeAgrupador.Level = 4;
	        this.PieDeAgrupador.Name = "PieDeAgrupador";
	        // 
	        // Ordenarpor
	        // 
	        this.Ordenarpor.Description = "Ordernar por";
	        this.Ordenarpor.Name = "Ordenarpor";
	        this.Ordenarpor.Type = typeof( ERExplosionConceptosOrden );
	        this.Ordenarpor.ValueInfo = "PorInsumo";
	        // 
	        // CombinarDatosOrdenados
	        // 
	        this.CombinarDatosOrdenados.Description = "Combinar datos ordenados";
	        this.CombinarDatosOrdenados.Name = "CombinarDatosOrdenados";
	        this.CombinarDatosOrdenados.Type = typeof( bool );
	        this.CombinarDatosOrdenados.ValueInfo = "False";
	        // 
	        // EncabezadoDeTipo
	        // 
	        this.EncabezadoDeTipo.GroupFields.AddRange( new DevExpress.XtraReports.UI.GroupField[] {
			        new DevExpress.XtraReports.UI.GroupField( "Recurso.Naturaleza.Oid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending )} );
	        this.EncabezadoDeTipo.HeightF = 23.95833F;
	        this.EncabezadoDeTipo.Level = 1;
	        this.EncabezadoDeTipo.Name = "EncabezadoDeTipo";
	        // 
	        // PieDeTipo
	        // 
	        this.PieDeTipo.HeightF = 21.875F;
	        this.PieDeTipo.Level = 1;
	        this.PieDeTipo.Name = "PieDeTipo";
	        // 
	        // IncluirMateriales
	        // 
	        this.IncluirMateriales.Description = "Incluir materiales";
	        this.IncluirMateriales.Name = "IncluirMateriales";
	        this.IncluirMateriales.Type = typeof( bool );
	        this.IncluirMateriales.ValueInfo = "False";
	        // 
	        // IncluirManoDeObra
	        // 
	        this.IncluirManoDeObra.Description = "Incluir mano de obra";
	        this.IncluirManoDeObra.Name = "IncluirManoDeObra";
	        this.IncluirManoDeObra.Type = typeof( bool );
	        this.IncluirManoDeObra.ValueInfo = "False";
	        // 
	        // IncluirEquipo
	        // 
	        this.IncluirEquipo.Description = "Incluir equipo";
	        this.IncluirEquipo.Name = "IncluirEquipo";
	        this.IncluirEquipo.Type = typeof( bool );
	        this.IncluirEquipo.ValueInfo = "False";
	        // 
	        // IncluirMatrices
	        // 
	        this.IncluirMatrices.Description = "Incluir matrices";
	        this.IncluirMatrices.Name = "IncluirMatrices";
	        this.IncluirMatrices.Type = typeof( bool );
	        this.IncluirMatrices.ValueInfo = "False";
	        // 
	        // EncabezadoDeInsumo
	        // 
	        this.EncabezadoDeInsumo.GroupFields.AddRange( new DevExpress.XtraReports.UI.GroupField[] {
			        new DevExpress.XtraReports.UI.GroupField( "Recurso.Clave", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending )} );
	        this.EncabezadoDeInsumo.HeightF = 17.70833F;
	        this.EncabezadoDeInsumo.Name = "EncabezadoDeInsumo";
	        // 
	        // PieDeInsumo
	        // 
	        this.PieDeInsumo.HeightF = 22.91667F;
	        this.PieDeInsumo.Name = "PieDeInsumo";
	        // 
	        // IncluirFletes
	        // 
	        this.IncluirFletes.Description = "Incluir fletes";
	        this.IncluirFletes.Name = "IncluirFletes";
	        this.IncluirFletes.Type = typeof( bool );
	        this.IncluirFletes.ValueInfo = "False";
	        // 
	        // IncluirSubcontratos
	        // 
	        this.IncluirSubcontratos.Description = "Incluir subcontratos";
	        this.IncluirSubcontratos.Name = "IncluirSubcontratos";
	        this.IncluirSubcontratos.Type = typeof( bool );
	        this.IncluirSubcontratos.ValueInfo = "False";
	        // 
	        // EncabezadoDeFamilia
	        // 
	        this.EncabezadoDeFamilia.GroupFields.AddRange( new DevExpress.XtraReports.UI.GroupField[] {
			        new DevExpress.XtraReports.UI.GroupField( "Recurso.Familia.Clave", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending )} );
	        this.EncabezadoDeFamilia.HeightF = 30.20833F;
	        this.EncabezadoDeFamilia.Level = 3;
	        this.EncabezadoDeFamilia.Name = "EncabezadoDeFamilia";
	        // 
	        // PieDeFamilia
	        // 
	        this.PieDeFamilia.HeightF = 27.08333F;
	        this.PieDeFamilia.Level = 3;
	        this.PieDeFamilia.Name = "PieDeFamilia";
	        // 
	        // ReporteExplosionActividad
	        // 
	        this.Bands.AddRange( new DevExpress.XtraReports.UI.Band[] {
			        this.Detalle,
			        this.EncabezadoDeReporte,
			        this.EncabezadoDePagina,
			        this.PieDeReporte,
			        this.PieDePagina,
			        this.EncabezadoDeConcepto,
			        this.EncabezadoDeAgrupador,
			        this.PieDeConcepto,
			        this.PieDeAgrupador,
			        this.EncabezadoDeTipo,
			        this.PieDeTipo,
			        this.EncabezadoDeInsumo,
			        this.PieDeInsumo,
			        this.EncabezadoDeFamilia,
			        this.PieDeFamilia} );
	        this.Bookmark = "ReporteListadoRecursos";
	        this.DataMember = "Explosion";
	        this.DisplayName = "ReporteListadoRecursos";
	        this.Parameters.AddRange( new DevExpress.XtraReports.Parameters.Parameter[] {
			        this.IncluirMateriales,
			        this.IncluirManoDeObra,
			        this.IncluirEquipo,
			        this.IncluirMatrices,
			        this.IncluirFletes,
			        this.IncluirSubcontratos,
			        this.Ordenarpor,
			        this.CombinarDatosOrdenados} );
	        this.Version = "13.2";
	        this.Controls.SetChildIndex( this.PieDeFamilia, 0 );
	        this.Controls.SetChildIndex( this.EncabezadoDeFamilia, 0 );
	        this.Controls.SetChildIndex( this.PieDeInsumo, 0 );
	        this.Controls.SetChildIndex( this.EncabezadoDeInsumo, 0 );
	        this.Controls.SetChildIndex( this.PieDeTipo, 0 );
	        this.Controls.SetChildIndex( this.EncabezadoDeTipo, 0 );
	        this.Controls.SetChildIndex( this.PieDeAgrupador, 0 );
	        this.Controls.SetChildIndex( this.PieDeConcepto, 0 );
	        this.Controls.SetChildIndex( this.EncabezadoDeAgrupador, 0 );
	        this.Controls.SetChildIndex( this.EncabezadoDeConcepto, 0 );
	        this.Controls.SetChildIndex( this.PieDePagina, 0 );
	        this.Controls.SetChildIndex( this.PieDeReporte, 0 );
	        this.Controls.SetChildIndex( this.EncabezadoDePagina, 0 );
	        this.Controls.SetChildIndex( this.EncabezadoDeReporte, 0 );
	        this.Controls.SetChildIndex( this.Detalle, 0 );
	        ( (System.ComponentModel.ISupportInitialize)( this.bindingSource ) ).EndInit();
	        ( (System.ComponentModel.ISupportInitialize)( this ) ).EndInit();

        }

        #endregion

        #region Attributes

        /// <summary>
        /// Holds the project data and the filtered Explosion list. It is created once per instance
        /// and refilled on each PreparaReporte call.
        /// </summary>
        private DatosReporteExplosionActividad datosReporte;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Group levels nest from Agrupador (4) through Familia (3), Concepto (2) and Tipo (1) down
        /// to Insumo at the default level, which sits closest to the detail band.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeConcepto;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeConcepto;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
        /// <summary>
        /// The value is cast straight to ERExplosionConceptosOrden wherever it is read, and it
        /// defaults to PorInsumo.
        /// </summary>
        private Parameter Ordenarpor;
        private Parameter CombinarDatosOrdenados;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeTipo;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeTipo;
        private Parameter IncluirMateriales;
        private Parameter IncluirManoDeObra;
        private Parameter IncluirEquipo;
        private Parameter IncluirMatrices;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeInsumo;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeInsumo;
        private Parameter IncluirFletes;
        private Parameter IncluirSubcontratos;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeFamilia;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeFamilia;

        #endregion
    }
}
