/*
 * Builds a requisition report: CargaDataSource loads requisitions, optionally limited to a date
 * range, and sorts them by Clave. PreparaReporte stores that list in a DatosReporteRequisicion
 * holder and makes the holder the binding source. As the report moves through master rows, the
 * row-changed handler queries the components of the current requisition and refills the holder's
 * Componente list, which the detail band is bound to. The handler indexes Requisicion by row
 * number, so PreparaReporte must fill that list before the report runs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPivotGrid;
using NHibernate;
using NHibernate.Criterion;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.Domain.Requisiciones;
using Opus.Control.Domain.Contratos;
using System.Linq;
using System;
using JalreRex.Commons;

namespace Opus.Control.AdministradorReportes.Reportes {
    /// <summary>
    /// Report over requisitions, each printed with its components in a detail band that is refilled
    /// per requisition row.
    /// </summary>
    [ReportePublico]
    [DisplayName("Reporte de requisiciones")]
    public class ReporteRequisicion : ReporteModulo2Base {
        /// <summary>
        /// Holds both lists the bands read: Requisicion for the master rows and Componente for the
        /// detail band, which is refilled for each row.
        /// </summary>
        private DatosReporteRequisicion datosReporte;
        private IContainer components;
        private DetailReportBand DetailReport;
        private DetailBand Componentes;
        private Parameter ImprimirTodo;
        private Parameter FechaDesde;
        private Parameter FechaHasta;
        private GroupFooterBand GroupFooter1;
        private ReportFooterBand ReportFooter;

        public ReporteRequisicion() {
            datosReporte = new DatosReporteRequisicion();
            InitializeComponent();
        }

        public ReporteRequisicion(IContainer container) {
            datosReporte = new DatosReporteRequisicion();
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Loads the requisitions before binding, then hooks the row-changed handler so each row
        /// fetches its own components.
        /// </summary>
        public override bool PreparaReporte() {
            base.PreparaReporte();
            CargaDatosProyecto(datosReporte);
            datosReporte.Requisicion = CargaDataSource();
            bindingSource.DataSource = datosReporte;
            // The handler is attached only after Requisicion is filled, so its first row lookup
            // already has data to index.
            this.DataSourceRowChanged += new DataSourceRowEventHandler(this.Reporte_DataSourceRowChanged);
            return true;
        }

        /// <summary>
        /// Runs once per master row; the detail band reads the shared Componente list, so it is
        /// cleared and refilled here before that row's components print.
        /// </summary>
        private void Reporte_DataSourceRowChanged(object sender, DataSourceRowEventArgs e) {
            int currentRow = e.CurrentRow;
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                // CurrentRow indexes the list built by CargaDataSource, so that list must keep the
                // order the report iterates in.
                var requisicion = datosReporte.Requisicion[currentRow];
                // Each master row opens its own session and queries only the components whose
                // EntidadPadre is that requisition.
                var componentes = session.CreateCriteria<ComponenteRequisicion>()
                    .Add(Restrictions.Eq("EntidadPadre", requisicion))
                    .List<ComponenteRequisicion>();
                datosReporte.Componente.Clear();
                componentes.ToList().ForEach(c => datosReporte.Componente.Add(c));
            }
        }

        /// <summary>
        /// With ImprimirTodo unchecked, only requisitions whose Fecha lies in the inclusive range
        /// FechaDesde to FechaHasta are kept; a missing parameter falls back to today.
        /// </summary>
        private IList<Requisicion> CargaDataSource() {
            IList<Requisicion> lista;
            // A parameter value of null converts to false, so the date filter applies unless
            // "print all" is checked.
            bool imprimirTodo = Convert.ToBoolean(Parameters["ImprimirTodo"].Value);
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                ICriteria criterio = session.CreateCriteria<Requisicion>();
                if (!imprimirTodo) {
                    // The null check tests whether the parameter exists, not its value; an
                    // existing parameter with a null value converts to DateTime.MinValue.
                    DateTime fechaDesde = Parameters["FechaDesde"] != null ?
                        Convert.ToDateTime(Parameters["FechaDesde"].Value) : DateTime.Today;
                    DateTime fechaHasta = Parameters["FechaHasta"] != null ?
                        Convert.ToDateTime(Parameters["FechaHasta"].Value) : DateTime.Today;
                    // The lower bound keeps any time of day on FechaDesde, while the upper bound
                    // is cut to midnight of the day after FechaHasta. For example, a FechaHasta of
                    // 15:00 on some day still keeps a requisition dated 23:00 that same day.
                    criterio.Add(
                        Restrictions.And(
                            Restrictions.Ge("Fecha", fechaDesde),
                            Restrictions.Lt("Fecha", fechaHasta.Date.AddDays(1)))
                    );
                }
                lista = criterio.List<Requisicion>();
            }
            // Sorted by Clave after loading, so the printed order does not depend on the query
            // order.
            return lista.OrderBy(r => r.Clave).ToList();
        }

        /// <summary>
        /// Disables the two date editors while "print all" is checked, since the range is then
        /// ignored; relies on the parameter order ImprimirTodo, FechaDesde, FechaHasta.
        /// </summary>
        protected override void VerificaCheck() {
            this.ListInfo[1].Editor.Enabled = !(this.ListInfo[0].Editor as DevExpress.XtraEditors.CheckEdit).Checked;
            this.ListInfo[2].Editor.Enabled = !(this.ListInfo[0].Editor as DevExpress.XtraEditors.CheckEdit).Checked;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that binds the detail band to Componente and the report to Requisicion.
        /// The AddRange order of the parameters sets the ListInfo indexes that VerificaCheck relies
        /// on, so reordering them would enable or disable the wrong editors.
        /// </summary>
        private void InitializeComponent() {
            this.DetailReport = new DetailReportBand();
            this.Componentes = new DetailBand();
            this.ImprimirTodo = new Parameter();
            this.FechaDesde = new Parameter();
            this.FechaHasta = new Parameter();
            this.GroupFooter1 = new GroupFooterBand();
            this.ReportFooter = new ReportFooterBand();
            ((ISupportInitialize)(this.bindingSource)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.bindingSource.DataSource = typeof(DatosReporteRequisicion);
            this.PieDeReporte.HeightF = 21.875F;
            this.DetailReport.Bands.AddRange(new Band[] {
                this.Componentes,
                this.GroupFooter1,
                this.ReportFooter});
            this.DetailReport.DataMember = "Componente";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Dpi = 254F;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            this.Componentes.Dpi = 254F;
            this.Componentes.HeightF = 0.9582748F;
            this.Componentes.HierarchyPrintOptions.Indent = 50.8F;
            this.Componentes.Name = "Componentes";
            this.ImprimirTodo.Description = "Imprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";
            this.FechaDesde.Description = "Fecha desde";
            this.FechaDesde.Name = "FechaDesde";
            this.FechaDesde.Type = typeof(DateTime);
            this.FechaHasta.Description = "Fecha hasta";
            this.FechaHasta.Name = "FechaHasta";
            this.FechaHasta.Type = typeof(DateTime);
            this.GroupFooter1.Dpi = 254F;
            this.GroupFooter1.HeightF = 2.645833F;
            this.GroupFooter1.Name = "GroupFooter1";
            this.ReportFooter.Dpi = 254F;
            this.ReportFooter.HeightF = 0F;
            this.ReportFooter.Name = "ReportFooter";
            this.Bands.AddRange(new Band[] {
                this.Detalle,
                this.EncabezadoDeReporte,
                this.EncabezadoDePagina,
                this.PieDeReporte,
                this.PieDePagina,
                this.DetailReport});
            this.DataMember = "Requisicion";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 64, 61);
            this.Parameters.AddRange(new Parameter[] {
                this.ImprimirTodo,
                this.FechaDesde,
                this.FechaHasta});
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.DetailReport, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((ISupportInitialize)(this.bindingSource)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
