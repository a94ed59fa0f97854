/*
 * Prints an externally supplied PivotGridControl inside a DevExpress report. InitializeComponent
 * creates three bands: top margin, bottom margin and detail. PreprocesaReporte wraps
 * pivotGridControl in a PrintableComponentContainer and places it in the Detail band, so the
 * control must be assigned before that call. PreparaReporte binds the plain DatosReporteModulo1
 * made by CreaDatosReporte to bindingSource.
 */
using Opus.Planet.AdministradorReportes.Datos;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.UI;
using JalreRex.Presentation;
using Opus.BusinessDomain.Presupuesto;
using System;
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    public class ReportePivotGridBaseSistema : ReporteModulo1Base, Jalrerex.Commons.Services.VisualReporting.IReporteSistema
    {
        #region Public properties

        /// <summary>
        /// The control whose printed output fills the detail band; it is read only when
        /// PreprocesaReporte runs.
        /// </summary>
        public PivotGridControl pivotGridControl { get; set; }


        #endregion

        #region constructores

        public ReportePivotGridBaseSistema()
        {
            InitializeComponent();
        }

        public ReportePivotGridBaseSistema(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        protected override DatosReporteModulo1 CreaDatosReporte()
        {
            return new Opus.Planet.AdministradorReportes.Datos.DatosReporteModulo1();
        }

        /// <summary>
        /// Each call adds another container to the Detail band. The band always exists, because
        /// both constructors run InitializeComponent.
        /// </summary>
        public void PreprocesaReporte()
        {

            PrintableComponentContainer container = new PrintableComponentContainer();
            container.Name = "contenedorProvotGrid";
            container.PrintableComponent = this.pivotGridControl;

            // Bands[BandKind.Detail] returns the Detail band created in InitializeComponent.
            Bands[BandKind.Detail].Controls.Add(container);
        }

        public override bool PreparaReporte()
        {
            // Base preparation runs first. The method then returns true whatever it produced.
            base.PreparaReporte();
            using (NHibernate.ISession session = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                this.bindingSource.DataSource = DatosReporte;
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

        /// <summary>
        /// The band objects are created before BeginInit and added to Bands together. The report
        /// font is Arial 9.75.
        /// </summary>
        private void InitializeComponent()
        {
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            // 
            //TopMargin
            //
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.Name = "BottomMargin";
            //
            //Detail
            //
            Detail.Name = "Detail";

            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { this.TopMargin, this.BottomMargin, this.Detail });
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Version = "21.2";

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion


        #region Componentes

        private System.ComponentModel.IContainer components;


        private global::DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private global::DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private global::DevExpress.XtraReports.UI.DetailBand Detail;
        #endregion
    }
}
