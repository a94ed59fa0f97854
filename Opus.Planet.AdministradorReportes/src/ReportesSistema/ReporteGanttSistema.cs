/*
 * Builds a Gantt program-of-works report from budget rows. PreparaReporte reads OidsList,
 * OpusGantt, OpcionesReporteGantt and MostrarRutaCritica, so a caller sets them before calling it.
 * It opens an NHibernate session and loads the rows. A WBS service groups the rows by
 * RenglonPadre. The Gantt view supplies the critical rows, and ServicioReportesGantt fills the
 * report data, which is then bound through bindingSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opus.Planet.AdministradorReportes.Datos;
using System.ComponentModel;
namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    public class ReporteGanttSistema : ReporteModulo1Base, Jalrerex.Commons.Services.VisualReporting.IReporteSistema
    {
        public ReporteGanttSistema()
        {
            InitializeComponent();
        }
        public ReporteGanttSistema(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        public Opus.Planet.AdministradorReportes.Opciones.OpcionesReporteGantt OpcionesReporteGantt { get; set; }
        public IList<int> OidsList { get; set; }
        public Opus.Gantt.GanttChartView OpusGantt { get; set; }
        public bool MostrarRutaCritica { get; set; }
        /// <summary>
        /// The cast succeeds only while DatosReporte holds the object made by CreaDatosReporte
        /// below.
        /// </summary>
        public DatosReporteProgramaObra DatosReporteProgramaObra
        {
            get
            {
                return (DatosReporteProgramaObra)DatosReporte;
            }
        }
        protected override DatosReporteModulo1 CreaDatosReporte()
        {
            return new Opus.Planet.AdministradorReportes.Datos.DatosReporteProgramaObra();
        }
        //actualiza los datos que se enlazan en el reporte
        public void PreprocesaReporte()
        {
            CargaDatosDecimales();
        }

        public override bool PreparaReporte()
        {
            // Base preparation runs first. This method returns true on every path, including the
            // empty one.
            base.PreparaReporte();

            using (NHibernate.ISession session = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // A non-null OidsList selects those rows; null asks for every row of the current
                // project session.
                var fromObraDePlantilla = OidsList != null;
                var renglonesObtenidos = Opus.BusinessComponents.Services.ReportesPresupuestoService.ObtenRenglones(
                    session: session,
                    projectSessionId: ProjectContext.ProjectSessionId,
                    seleccionados: fromObraDePlantilla,
                    OidsList: OidsList);

                // Only the row list, the tuple's second item, is used below.
                IList<Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto> renglones = renglonesObtenidos.Item2;

                // Rows are keyed by Indice and grouped through their RenglonPadre property,
                // exposed under the alias Agrupador, with ID_RENGLON as the grouping row type.
                var servicioReportesWBS = new JalreRex.Commons.Services.Reporting.Custom.Servicios.ServicioReportesWBS<Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto,
                                                                                    int,
                                                                                    Opus.BusinessDomain.Presupuesto.TipoDeRenglonPresupuesto>
                (reportHost: this,
                 prefijoDataMember: "",
                 aliasPrefijoDataMember: "",
                 namePropertyAgrupador: "RenglonPadre",
                 aliasNamePropertyAgrupador: "Agrupador",
                 renglonesPresupuesto: renglones,
                 keySelector: c => c.Indice,
                 tipoAgrupador: Opus.BusinessDomain.Presupuesto.TipoDeRenglonPresupuesto.ID_RENGLON, false
                );

                // WBS processing finishes before the Gantt data is built from the same rows.
                servicioReportesWBS.ProcesaReporteConWBS();

                // Throws InvalidCastException unless the translation service is a
                // ServicioTraduccionVistaAReporte whose view is a TreeControlPresentation.
                var treeControl = (JalreRex.Presentation.TreeControlPresentation)
                    ((Jalrerex.Commons.Services.VisualReporting.
                    ServicioTraduccionVistaAReporte)ServicioTraduccionBaseAReporte).ViewPresentation;

                // The critical path is computed up to the latest row end date. Max needs at least
                // one row, so an empty budget is bound as it is and prints nothing.
                if (renglones.Count == 0)
                {
                    bindingSource.DataSource = DatosReporteProgramaObra;
                    return true;
                }
                // The cut-off is the latest FechaFin among all rows. For example, if one row ends
                // two weeks after every other, its end date is passed.
                var indicesCriticos = OpusGantt.GetCriticalTaskRowOids(
                    fechaFinal: renglones.Select(r => r.FechaFin).Max()).ToList();

                // The critical row list and MostrarRutaCritica are both passed on, so the service
                // can mark critical rows.
                var servicioReportes = new Jalrerex.Commons.Services.VisualReporting.ServicioReportesGantt(
                    reporte: this,
                    opusGantt: OpusGantt,
                    projectSessionId: ProjectContext.ProjectSessionId,
                    viewPresentation: treeControl,
                    opcionesReportesGantt: OpcionesReporteGantt,
                    actividadesCriticas: indicesCriticos,
                    mostrarRutaCritica: MostrarRutaCritica);

                servicioReportes.PreparaReporte(renglones);

                // Binding happens after the service has filled the data.
                bindingSource.DataSource = DatosReporteProgramaObra;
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
        #region Designer generated code
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // ReporteGanttSistema
            //
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private System.ComponentModel.IContainer components;
    }
}
