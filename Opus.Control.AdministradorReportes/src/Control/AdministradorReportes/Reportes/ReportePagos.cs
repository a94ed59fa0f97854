/*
 * Builds a DevExpress report of payments. PreparaReporte fills a DatosReportePagos with project
 * data and a Pago list, then binds it to bindingSource; the report's DataMember points at that
 * object's Pago member. CargaDataSource queries Pago through an NHibernate criteria and adds a
 * date range on Fecha unless the ImprimirTodo parameter is true. VerificaCheck disables the two
 * date editors while that box is checked.
 */
namespace Opus.Control.AdministradorReportes.Reportes {
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using DevExpress.XtraEditors;
    using DevExpress.XtraReports.UI;
    using Opus.Control.Domain.Contratos;
    using JalreRex.Commons.Services.Reporting.Custom;
    using NHibernate;
    using NHibernate.Criterion;
    using Control.Domain;    
    using Control.Domain.Contratistas;
    using Opus.Control.AdministradorReportes.Datos;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    [DisplayName("Reporte pagos")]
    [ReportePublico]
    public class ReportePagos: ReporteModulo2Base {
        private Opus.Control.AdministradorReportes.Datos.DatosReportePagos datosReporte;

        public ReportePagos() {
            this.datosReporte = new DatosReportePagos();
            InitializeComponent();
        }

        public ReportePagos(System.ComponentModel.IContainer container) {
            this.datosReporte = new DatosReportePagos();

            container.Add(this);

            InitializeComponent();
        }

        public override bool PreparaReporte() {
            base.PreparaReporte();
            this.CargaDatosProyecto(datosReporte);
            datosReporte.Pago = this.CargaDataSource();

            bindingSource.DataSource = datosReporte;
            return true;
        }

        private IList<Pago> CargaDataSource() {
            IList<Pago> datasource;

            // ImprimirTodo defaults to false here, so the date filter applies unless the user
            // checks the box.
            bool imprimirTodo = Convert.ToBoolean(this.Parameters["ImprimirTodo"].Value);

            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                ICriteria criteria = session.CreateCriteria<Pago>();

                if (!imprimirTodo) {
			        // A missing parameter falls back to today. FechaDesde keeps any time part, so
			        // a start value with a time excludes payments earlier on that same day.
			        DateTime fechaDesde = (this.Parameters["FechaDesde"] != null) ? Convert.ToDateTime(this.Parameters["FechaDesde"].Value) : DateTime.Today;
			        DateTime fechaHasta = (this.Parameters["FechaHasta"] != null) ? Convert.ToDateTime(this.Parameters["FechaHasta"].Value) : DateTime.Today;
                    // Both bounds are inclusive; the end bound covers the whole FechaHasta day,
                    // including payments later on that day.
                    criteria.Add(Restrictions.And(
                        Restrictions.Ge("Fecha", fechaDesde),
                        Restrictions.Lt("Fecha", fechaHasta.Date.AddDays(1))
                    ));
                }

                // The list is fetched while the session is still open, and no ordering is
                // requested.
                datasource = criteria.List<Pago>();
            }

            return datasource;
        }

        protected override void VerificaCheck() {
            // This assumes the first editor is a CheckEdit and that entries 1 and 2 are the two
            // date editors.
            this.ListInfo[1].Editor.Enabled = !(ListInfo[0].Editor as CheckEdit).Checked;
            this.ListInfo[2].Editor.Enabled = !(ListInfo[0].Editor as CheckEdit).Checked;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent() {
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaDesde = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaHasta = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReportePagos);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // ImprimirTodo
            // 
            this.ImprimirTodo.Description = "Imprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";
            // 
            // FechaDesde
            // 
            this.FechaDesde.Description = "Fecha desde";
            this.FechaDesde.Name = "FechaDesde";
            this.FechaDesde.Type = typeof(System.DateTime);
            // 
            // FechaHasta
            // 
            this.FechaHasta.Description = "FechaHasta";
            this.FechaHasta.Name = "FechaHasta";
            this.FechaHasta.Type = typeof(System.DateTime);
            // 
            // ReportePagos
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.DataMember = "Pago";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirTodo,
            this.FechaDesde,
            this.FechaHasta});
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        #region Designer generated code

        private IContainer components;
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter FechaDesde;
        private DevExpress.XtraReports.Parameters.Parameter FechaHasta;
        #endregion

    }
}
