/*
 * Plan-of-execution report. Its PreparaReporte checks the context through the base, loads the
 * project, and loads all tasks that have a parent. It runs them through ServicioReportesWBS with
 * the Agrupador row type, then binds only the plain tasks, ordered by WBS, to the "Tarea" data
 * member. The group header and footer bands added in InitializeComponent frame those rows.
 */
namespace Opus.Control.AdministradorReportes.Reportes {
    using System;
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.XtraReports.UI;
    using JalreRex.Commons.Services.Reporting.Custom;
    using System.Collections.Generic;
    using Opus.Control.Domain.PlanDeEjecucion;
    using Opus.Control.AdministradorReportes.Datos;
    using NHibernate;
    using NHibernate.Criterion;
    using JalreRex.Commons.Services.Reporting.Custom.Servicios;
    using JalreRex.Domain;

    [DisplayName("Reporte de plan de ejecucion"), ReportePublicoAttribute]
    public class ReportePlanDeEjecucion : ReporteModulo2Base {
        private System.ComponentModel.IContainer components;

        public ReportePlanDeEjecucion() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registers the report in the given container before building it. A null container throws
        /// here.
        /// </summary>
        public ReportePlanDeEjecucion(System.ComponentModel.IContainer container) {
            container.Add(this);
            this.InitializeComponent();
        }

        public override bool PreparaReporte() {
            base.PreparaReporte();
            DatosReportePlanDeEjecucion datosReporte = new DatosReportePlanDeEjecucion();
            this.CargaDatosProyecto(datosReporte);

            IList<Tarea> tareas;
            // The query and ServicioReportesWBS both run while the session is still open.
            using (var session = this.ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                var criteria = session.CreateCriteria(typeof(Tarea));
                var disyunction = Restrictions.Disjunction();
                // Keeps only tasks with a Padre, so top-level tasks are never loaded.
                disyunction.Add(Restrictions.IsNotNull("Padre"));
                criteria.Add(disyunction);
                tareas = criteria.List<Tarea>();
                new ServicioReportesWBS<Tarea, int, TipoRenglon>(this, "", "", "RenglonPadre", "Agrupador", tareas, c => c.Indice, TipoRenglon.Agrupador, false).ProcesaReporteConWBS();

                // Agrupador rows are dropped after processing. Only TipoRenglon.Tarea rows,
                // ordered by WBS, go to the Tarea list that DataMember binds.
                datosReporte.Tarea = tareas.Where(t => t.Tipo == TipoRenglon.Tarea).OrderBy(t => t.WBS).ToList();
            }
            // Replaces the type set by InitializeComponent with the loaded data.
            this.bindingSource.DataSource = datosReporte;
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReportePlanDeEjecucion);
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
            // ReportePlanDeEjecucion
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.DataMember = "Tarea";
            this.Version = "19.1";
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

        /// <summary>
        /// Group bands with equal heights, added to Bands after the base bands.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
    }
}
