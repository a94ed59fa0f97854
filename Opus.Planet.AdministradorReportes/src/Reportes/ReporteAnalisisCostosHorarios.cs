/*
 * Builds a DevExpress report of hourly machine costs with one printed group per machine.
 * PreparaReporte loads the machines, either every one that has a Clave or those resolved from the
 * caller's selection, into a single DatosReporteAnalisisCostosHorarios object and binds it. As
 * each machine row prints, the row-changed handler refills that object's three child lists and
 * sets which engine subband is visible. This lets the detail report bands show data for the
 * current machine only. PreparaReporte must therefore run before printing. Every data access opens
 * its own session from the workspace data session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Planet.AdministradorReportes.Datos;
using NHibernate.Linq;
using NHibernate;
using NHibernate.Criterion;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Vistas;
using Opus.BusinessComponents;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [DisplayName("Análisis de costos horarios")]
    [ReportePublicoAttribute]
    public class ReporteAnalisisCostosHorarios : ReporteModulo1Base
    {

        /// <summary>
        /// Shared by every band. CostosHorarios is the root list behind the detail band. The child
        /// lists OtrosConsumos, Operacion and OtrosCostos are overwritten on each row.
        /// </summary>
        protected DatosReporteAnalisisCostosHorarios datosReporte;
        /// <summary>
        /// Each entry is resolved by its Oid. An empty list, unlike null, gives no machines, and
        /// since PrintOnEmptyDataSource is false the report then prints no detail rows.
        /// </summary>
        public IList<RecursoVista> RecursosSeleccionados;
        public RecalculoInfo recInfo;
        private IContainer components;


        public ReporteAnalisisCostosHorarios()
        {
            this.datosReporte = new DatosReporteAnalisisCostosHorarios();
            InitializeComponent();
        }

        public ReporteAnalisisCostosHorarios(System.ComponentModel.IContainer container)
        {
            this.datosReporte = new DatosReporteAnalisisCostosHorarios();
            // Registering with the container lets the container's disposal also dispose this
            // report.
            container.Add(this);

            InitializeComponent();
        }

       /// <summary>
       /// Loads project data and the machines to report, then binds the data object. A null
       /// selection means every machine in the project is reported.
       /// </summary>
       public override bool PreparaReporte()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                base.PreparaReporte();
                // Project-level data is loaded into the same object the bands bind to.
                CargaDatosProyecto(datosReporte);
                datosReporte.CostosHorarios = this.RecursosSeleccionados == null
                    ? ObtenerListaDeRecursos().ToList()
                    : ObtenerInsumosSeleccionados();

                // Each call adds another subscription to the row-changed event.
                this.DataSourceRowChanged += ReporteAnalisisCostosHorarios_DataSourceRowChanged;
            }


            // The binding is set after the session closes. The child lists are filled later,
            // inside the row handler.
            this.bindingSource.DataSource = this.datosReporte;
            // Returns true even when no machine was found.
            return true;
        }

        /// <summary>
        /// Returns every hourly cost whose Clave is not null. The disjunction holds a single
        /// restriction, so it filters the same as that restriction alone.
        /// </summary>
        protected virtual IList<CostoHorario> ObtenerListaDeRecursos()
        {
            using (var ses = ProjectContext.WorkSpaceDataSession.OpenSession())
            {

                var crit = ses.CreateCriteria(typeof (CostoHorario));
                var disjunction = Restrictions.Disjunction();
                disjunction.Add(Restrictions.IsNotNull("Clave"));
                crit.Add(disjunction);
                return crit.List<CostoHorario>();
            }
        }

            /// <summary>
            /// Resolves each selected view by its Oid. Selections that do not resolve to a
            /// CostoHorario are skipped, so the result can be shorter than the selection or empty.
            /// </summary>
            protected List<CostoHorario> ObtenerInsumosSeleccionados()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                var recursos = new List<CostoHorario>();
                // The repository is scoped to the current project session id.
                var recursoRepository =
                    new NHRecursoDesglosableRepository(ProjectContext.ProjectSessionId);

                foreach (var recursoVista in this.RecursosSeleccionados)
                {
                    var recurso = recursoRepository.ObtenerRecurso<CostoHorario>(recursoVista.Oid);
                    if (recurso != null)
                    {
                        recursos.Add(recurso);
                    }

                }
                return recursos;
            }
        }

        void ReporteAnalisisCostosHorarios_DataSourceRowChanged(object sender, DevExpress.XtraReports.UI.DataSourceRowEventArgs e)
        {
            // Runs once for each machine row before its bands print. The child bands read
            // OtrosConsumos, Operacion and OtrosCostos from the same datosReporte object, so those
            // lists are rebuilt here for the current machine.
            var oidPadre = (int)this.GetCurrentColumnValue("Oid");
            // The recalculation info is fetched once per printed row, before the session opens. It
            // is only passed to ObtenerFactoresDeOperacion.
            var proyectoPropuestaRepository =
                new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId);
            var infoRecalculo = proyectoPropuestaRepository.ObtenerInformacionDeRecalculo();
            using (var session = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // Each list is cleared before it is refilled so that rows from the previous
                // machine do not appear under this one.
                this.datosReporte.OtrosCostos.Clear();
                // The current row's Oid is matched against the list built in PreparaReporte, so
                // that list must already be filled.
                var costoHorario = this.datosReporte.CostosHorarios.FirstOrDefault(c => c.Oid == oidPadre);
                // The entity was loaded in an earlier session. Locking it with LockMode.None
                // reattaches it to this session without touching the database, so the lazy Matriz
                // can be initialized.
                session.Lock(costoHorario, LockMode.None);
                // The matrix is loaded while the session is still open, because
                // costoHorario.Matriz is read again further down in this block.
                NHibernateUtil.Initialize(costoHorario.Matriz);
                this.datosReporte.OtrosConsumos.Clear();
                this.datosReporte.OtrosConsumos.AddRange(costoHorario.ObtenerFactoresDeOtrosConsumos());
                this.datosReporte.Operacion.Clear();
                this.datosReporte.Operacion.AddRange(costoHorario.ObtenerFactoresDeOperacion(infoRecalculo));

                // The repository result only tests whether a matrix exists; the components
                // themselves come from costoHorario.Matriz. If no matrix is found, OtrosCostos
                // stays empty and its band prints nothing.
                var matriz =
                    new NHMatrizDeRecursosRepository(ProjectContext.ProjectSessionId).ObtenerMatrizDeRecursos(
                        costoHorario);
                if (matriz!=null)
                {
                    // Only the matrix components that are neither equipment nor labour are kept,
                    // because those two kinds are reported in the other sections.
                    this.datosReporte.OtrosCostos.AddRange(costoHorario.Matriz.ObtenerComponentes().Where(c => c.Recurso.Tipo != TipoDeRecurso.Equipo && c.Recurso.Tipo != TipoDeRecurso.ManoDeObra));
                }
                // Visibility is a band property rather than per-row data, so it is reset on every
                // row. Otherwise the previous machine's engine section would carry over.
                ProcesaSubBandas(costoHorario);
            }
        }

        /// <summary>
        /// Exactly one engine detail subband is shown per machine. All four are hidden by default
        /// in the designer, so a motor type not listed here shows none of them.
        /// </summary>
        protected virtual void ProcesaSubBandas(CostoHorario ch)
        {
            // A Diesel machine, for example, gets true here and false for the other three
            // subbands.
            this.DetalleMotorGasolinaDiesel.Visible = ch.Motor == TipoDeMotor.Diesel || ch.Motor == TipoDeMotor.Gasolina;
            this.DetalleMotorElectrico.Visible = ch.Motor == TipoDeMotor.Electrico;
            this.DetalleMotorNeumatico.Visible = ch.Motor == TipoDeMotor.Neumatico;
            this.DetalleMotorNinguno.Visible = ch.Motor == TipoDeMotor.NoUtiliza;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, then lets the base report
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Wires the band tree. Detalle iterates CostosHorarios, and three DetailReportBands at
        /// levels 0, 1 and 2 read the child lists through the same bindingSource.
        /// EncabezadoDeDetalle groups by Oid and PieDeDetalle breaks the page after each machine.
        /// Dpi 254 puts sizes in tenths of a millimetre, so a HeightF of 629.7086 is about 63 mm.
        /// </summary>
        private void InitializeComponent()
        {
            this.OtrosConsumos = new DevExpress.XtraReports.UI.DetailReportBand();
            this.OtroConsumo = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeOtrosConsumos = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeOtrosConsumos = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.Operacion = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ComponenteOperacion = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeComponentesOperacion = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeComponentesOperacion = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.PieDeDetalle = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.EncabezadoDeDetalle = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.OtrosCostos = new DevExpress.XtraReports.UI.DetailReportBand();
            this.OtroCosto = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeOtrosCostos = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeOtrosCostos = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.DetalleMotorGasolinaDiesel = new DevExpress.XtraReports.UI.SubBand();
            this.DetalleMotorElectrico = new DevExpress.XtraReports.UI.SubBand();
            this.DetalleMotorNeumatico = new DevExpress.XtraReports.UI.SubBand();
            this.DetalleMotorNinguno = new DevExpress.XtraReports.UI.SubBand();
            this.DetalleConsumos = new DevExpress.XtraReports.UI.SubBand();
            this.DetalleCargosFijos = new DevExpress.XtraReports.UI.SubBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteAnalisisCostosHorarios);
            // 
            // Detalle
            // 
            this.Detalle.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.DetalleMotorGasolinaDiesel,
            this.DetalleMotorElectrico,
            this.DetalleMotorNeumatico,
            this.DetalleMotorNinguno,
            this.DetalleCargosFijos,
            this.DetalleConsumos});
            // 
            // OtrosConsumos
            // 
            this.OtrosConsumos.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.OtroConsumo,
            this.EncabezadoDeOtrosConsumos,
            this.PieDeOtrosConsumos});
            this.OtrosConsumos.DataMember = "OtrosConsumos";
            this.OtrosConsumos.DataSource = this.bindingSource;
            this.OtrosConsumos.Dpi = 254F;
            this.OtrosConsumos.Level = 0;
            this.OtrosConsumos.Name = "OtrosConsumos";
            this.OtrosConsumos.ReportPrintOptions.DetailCountOnEmptyDataSource = 0;
            // 
            // OtroConsumo
            // 
            this.OtroConsumo.Dpi = 254F;
            this.OtroConsumo.HeightF = 52.91666F;
            this.OtroConsumo.HierarchyPrintOptions.Indent = 50.8F;
            this.OtroConsumo.Name = "OtroConsumo";
            // 
            // EncabezadoDeOtrosConsumos
            // 
            this.EncabezadoDeOtrosConsumos.Dpi = 254F;
            this.EncabezadoDeOtrosConsumos.HeightF = 63.5F;
            this.EncabezadoDeOtrosConsumos.Name = "EncabezadoDeOtrosConsumos";
            // 
            // PieDeOtrosConsumos
            // 
            this.PieDeOtrosConsumos.Dpi = 254F;
            this.PieDeOtrosConsumos.HeightF = 55.5625F;
            this.PieDeOtrosConsumos.Name = "PieDeOtrosConsumos";
            // 
            // Operacion
            // 
            this.Operacion.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ComponenteOperacion,
            this.EncabezadoDeComponentesOperacion,
            this.PieDeComponentesOperacion});
            this.Operacion.DataMember = "Operacion";
            this.Operacion.DataSource = this.bindingSource;
            this.Operacion.Dpi = 254F;
            this.Operacion.Level = 1;
            this.Operacion.Name = "Operacion";
            this.Operacion.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // ComponenteOperacion
            // 
            this.ComponenteOperacion.Dpi = 254F;
            this.ComponenteOperacion.HeightF = 52.91666F;
            this.ComponenteOperacion.HierarchyPrintOptions.Indent = 50.8F;
            this.ComponenteOperacion.Name = "ComponenteOperacion";
            // 
            // EncabezadoDeComponentesOperacion
            // 
            this.EncabezadoDeComponentesOperacion.Dpi = 254F;
            this.EncabezadoDeComponentesOperacion.HeightF = 58.20834F;
            this.EncabezadoDeComponentesOperacion.Name = "EncabezadoDeComponentesOperacion";
            // 
            // PieDeComponentesOperacion
            // 
            this.PieDeComponentesOperacion.Dpi = 254F;
            this.PieDeComponentesOperacion.HeightF = 55.5625F;
            this.PieDeComponentesOperacion.Name = "PieDeComponentesOperacion";
            // 
            // PieDeDetalle
            // 
            this.PieDeDetalle.Dpi = 254F;
            this.PieDeDetalle.HeightF = 71.4375F;
            this.PieDeDetalle.Name = "PieDeDetalle";
            this.PieDeDetalle.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            // 
            // EncabezadoDeDetalle
            // 
            this.EncabezadoDeDetalle.Dpi = 254F;
            this.EncabezadoDeDetalle.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Oid", DevExpress.XtraReports.UI.XRColumnSortOrder.None)});
            this.EncabezadoDeDetalle.HeightF = 58.20834F;
            this.EncabezadoDeDetalle.Name = "EncabezadoDeDetalle";
            // 
            // OtrosCostos
            // 
            this.OtrosCostos.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.OtroCosto,
            this.EncabezadoDeOtrosCostos,
            this.PieDeOtrosCostos});
            this.OtrosCostos.DataMember = "OtrosCostos";
            this.OtrosCostos.DataSource = this.bindingSource;
            this.OtrosCostos.Dpi = 254F;
            this.OtrosCostos.Level = 2;
            this.OtrosCostos.Name = "OtrosCostos";
            this.OtrosCostos.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // OtroCosto
            // 
            this.OtroCosto.Dpi = 254F;
            this.OtroCosto.HeightF = 44.97916F;
            this.OtroCosto.HierarchyPrintOptions.Indent = 50.8F;
            this.OtroCosto.Name = "OtroCosto";
            // 
            // EncabezadoDeOtrosCostos
            // 
            this.EncabezadoDeOtrosCostos.Dpi = 254F;
            this.EncabezadoDeOtrosCostos.HeightF = 39.6875F;
            this.EncabezadoDeOtrosCostos.Name = "EncabezadoDeOtrosCostos";
            // 
            // PieDeOtrosCostos
            // 
            this.PieDeOtrosCostos.Dpi = 254F;
            this.PieDeOtrosCostos.HeightF = 44.97916F;
            this.PieDeOtrosCostos.Name = "PieDeOtrosCostos";
            // 
            // DetalleMotorGasolinaDiesel
            // 
            this.DetalleMotorGasolinaDiesel.Dpi = 254F;
            this.DetalleMotorGasolinaDiesel.HeightF = 629.7086F;
            this.DetalleMotorGasolinaDiesel.Name = "DetalleMotorGasolinaDiesel";
            this.DetalleMotorGasolinaDiesel.Visible = false;
            // 
            // DetalleMotorElectrico
            // 
            this.DetalleMotorElectrico.Dpi = 254F;
            this.DetalleMotorElectrico.HeightF = 494.771F;
            this.DetalleMotorElectrico.Name = "DetalleMotorElectrico";
            this.DetalleMotorElectrico.Visible = false;
            // 
            // DetalleMotorNeumatico
            // 
            this.DetalleMotorNeumatico.Dpi = 254F;
            this.DetalleMotorNeumatico.HeightF = 449.7917F;
            this.DetalleMotorNeumatico.Name = "DetalleMotorNeumatico";
            this.DetalleMotorNeumatico.Visible = false;
            // 
            // DetalleMotorNinguno
            // 
            this.DetalleMotorNinguno.Dpi = 254F;
            this.DetalleMotorNinguno.HeightF = 449.7917F;
            this.DetalleMotorNinguno.Name = "DetalleMotorNinguno";
            this.DetalleMotorNinguno.Visible = false;
            // 
            // DetalleConsumos
            // 
            this.DetalleConsumos.Dpi = 254F;
            this.DetalleConsumos.HeightF = 315.9124F;
            this.DetalleConsumos.Name = "DetalleConsumos";
            // 
            // DetalleCargosFijos
            // 
            this.DetalleCargosFijos.Dpi = 254F;
            this.DetalleCargosFijos.HeightF = 358.5401F;
            this.DetalleCargosFijos.Name = "DetalleCargosFijos";
            // 
            // ReporteAnalisisCostosHorarios
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.OtrosConsumos,
            this.Operacion,
            this.PieDeDetalle,
            this.EncabezadoDeDetalle,
            this.OtrosCostos});
            this.DataMember = "CostosHorarios";
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.OtrosCostos, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeDetalle, 0);
            this.Controls.SetChildIndex(this.PieDeDetalle, 0);
            this.Controls.SetChildIndex(this.Operacion, 0);
            this.Controls.SetChildIndex(this.OtrosConsumos, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
        /// <summary>
        /// Designer-created bands for the three per-machine child sections and their headers and
        /// footers.
        /// </summary>
        protected DetailReportBand OtrosConsumos;
        protected DetailBand OtroConsumo;
        protected GroupHeaderBand EncabezadoDeOtrosConsumos;
        protected DetailReportBand Operacion;
        protected DetailBand ComponenteOperacion;
        protected GroupHeaderBand EncabezadoDeComponentesOperacion;
        protected GroupFooterBand PieDeOtrosConsumos;
        protected GroupFooterBand PieDeComponentesOperacion;
        protected GroupFooterBand PieDeDetalle;
        protected GroupHeaderBand EncabezadoDeDetalle;
        protected DetailReportBand OtrosCostos;
        protected DetailBand OtroCosto;
        protected GroupHeaderBand EncabezadoDeOtrosCostos;
        protected GroupFooterBand PieDeOtrosCostos;
        /// <summary>
        /// The four engine subbands start hidden and are switched on per row by ProcesaSubBandas.
        /// DetalleConsumos and DetalleCargosFijos have no Visible setting, so they print for every
        /// machine.
        /// </summary>
        protected SubBand DetalleMotorGasolinaDiesel;
        protected SubBand DetalleMotorElectrico;
        protected SubBand DetalleMotorNeumatico;
        protected SubBand DetalleMotorNinguno;
        protected SubBand DetalleConsumos;
        protected SubBand DetalleCargosFijos;
    }
}
