/*
 * Builds the data for a billing-period report. Both constructors create DatosReporte before
 * InitializeComponent runs. PreparaReporte then does everything inside one open workspace session:
 * the base preparation, the project load, the contract and agreement, the period picked through
 * ParamEstimacion, and its quantity lines. It stores the lines in renglonesEstimacion and calls
 * the OnBeforeProcesaReporteConWBS hook. It then hands the lines to ProcesarWBS. Subclasses share
 * DatosReporte and renglonesEstimacion and can override the hook or the work-breakdown step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using JalreRex.Presentation;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessComponents.Services;
using Opus.BusinessComponents.Repositories;
using Opus.Planet.AdministradorReportes.Datos;

namespace Opus.Planet.AdministradorReportes.Reportes {
    /// <summary>
    /// Shared base for billing-period reports. It loads the project, its contract and agreement,
    /// the chosen billing period and that period's quantity lines, then passes them to the
    /// work-breakdown service.
    /// </summary>
    public class ReporteEstimacionBase : ReporteModulo1Base {
        /// <summary>
        /// Created in each constructor and filled by PreparaReporte; the binding source's data type
        /// is DatosReporteEstimacion, and the report reads its REstimacion member.
        /// </summary>
        public DatosReporteEstimacion DatosReporte;

        /// <summary>
        /// Null until PreparaReporte loads it; public so subclasses can read or filter the lines
        /// after the base call.
        /// </summary>
        public IList<VolumenEstimacionVista> renglonesEstimacion;

        public ControlPresentation Presentation;
        /// <summary>
        /// Maps the unit's Oid property path to the plain column name "Unidad".
        /// </summary>
        public Dictionary<string, string> EquivalenciasEstimacion = new Dictionary<string, string> { { "Unidad.Oid", "Unidad" } };
        private IContainer components = null;
        public DevExpress.XtraReports.Parameters.Parameter ParamEstimacion;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
        public DevExpress.XtraReports.Parameters.Parameter ParamAmbito;

        public ReporteEstimacionBase() {
            DatosReporte = new DatosReporteEstimacion();
            InitializeComponent();
        }

        public ReporteEstimacionBase(IContainer container) {
            DatosReporte = new DatosReporteEstimacion();
            // Adding the report to the container lets the container dispose it.
            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte() {
            // All loading below runs while this session is open, so properties reached through
            // Proyecto are read before it closes.
            using (ProjectContext.WorkSpaceDataSession.OpenSession()) {
                base.PreparaReporte();
                CargaDatosProyecto(DatosReporte);

                #region Extrae los datos de contrato y Convenio
                // Reads DatosReporte.Proyecto, so it must come after CargaDatosProyecto.
                DatosReporte.Contrato = DatosReporte.Proyecto.Contrato;
                DatosReporte.Convenio = DatosReporte.Proyecto.Convenio;
                #endregion

                var repositorioEstimaciones = new NHEstimacionesRepository(ProjectContext.ProjectSessionId);
                // ParamEstimacion holds the Oid of the billing period, and the cast needs an int
                // value to be set.
                DatosReporte.Estimacion = repositorioEstimaciones.GetBusinessObject((int)ParamEstimacion.Value);

                var estimacionService = new EstimacionesService(ProjectContext.ProjectSessionId);
                renglonesEstimacion = estimacionService.ObtenerVolumenesEstimacion(DatosReporte.Proyecto, DatosReporte.Estimacion);

                // Runs after the lines are loaded and before grouping, so subclasses can adjust
                // renglonesEstimacion first.
                OnBeforeProcesaReporteConWBS();
                // Lines link to their parent through "RenglonPadre", are ordered by Indice, and
                // Partida marks the leaf rows.
                var servicioReportes = new ServicioReportesWBS<VolumenEstimacionVista, int, TipoDeRenglonPresupuesto>(this, "", "", "RenglonPadre", "Agrupador", renglonesEstimacion, x => x.Indice, TipoDeRenglonPresupuesto.Agrupador, false);
                ProcesarWBS(servicioReportes);
            }
            // Returns true whenever no exception escapes; any failure while loading propagates to
            // the caller.
            return true;
        }

        /// <summary>
        /// Empty by default, so the base report changes nothing before grouping.
        /// </summary>
        protected virtual void OnBeforeProcesaReporteConWBS() { }

        /// <summary>
        /// Subclasses can override this to replace or skip the work-breakdown pass.
        /// </summary>
        protected virtual void ProcesarWBS(ServicioReportesWBS<VolumenEstimacionVista, int, TipoDeRenglonPresupuesto> servicioWBS) {
            servicioWBS.ProcesaReporteConWBS();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código de InititializeComponents
        /// <summary>
        /// Sets ParamEstimacion to default 0, binds the report to the REstimacion member, and turns
        /// off printing when the data source is empty.
        /// </summary>
        private void InitializeComponent() {
            this.ParamEstimacion = new DevExpress.XtraReports.Parameters.Parameter();
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.ParamAmbito = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DatosReporteEstimacion);
            // 
            // ParamEstimacion
            // 
            this.ParamEstimacion.Description = "Estimación";
            this.ParamEstimacion.Name = "ParamEstimacion";
            this.ParamEstimacion.Type = typeof(int);
            this.ParamEstimacion.ValueInfo = "0";
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.HeightF = 18.75F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.HeightF = 17.70833F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // ParamAmbito
            // 
            this.ParamAmbito.Description = "Incluir los conceptos";
            this.ParamAmbito.Name = "ParamAmbito";
            this.ParamAmbito.Type = typeof(AmbitoEstimacion);
            this.ParamAmbito.ValueInfo = "Todos";
            // 
            // ReporteEstimacionBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.DataMember = "REstimacion";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ParamEstimacion,
            this.ParamAmbito});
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
        #endregion
    }
}
