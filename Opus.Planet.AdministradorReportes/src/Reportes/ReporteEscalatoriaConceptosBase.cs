/*
 * Builds a report of the concept rows of one escalatoria, chosen by the integer parameter
 * ParamEscalatoria. PreparaReporte runs inside an open workspace session and does four things in
 * order: it loads the project and contract, looks up the escalatoria by id, fetches its concept
 * rows, and numbers them through a WBS service. It then keeps only the unit-price rows, sorted by
 * WBS, and binds them to the report. Subclasses can act before the numbering by overriding
 * OnBeforeProcesaReporteConWBS, or replace the numbering by overriding ProcesarWBS. Printing is
 * suppressed when the bound list is empty.
 */
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services.Escalatorias;
using Opus.BusinessDomain.Escalatorias;
using Opus.Planet.AdministradorReportes.Datos;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using System.Drawing.Printing;
using System;
using JalreRex.Commons.Services.Reporting.Custom;


namespace Opus.Planet.AdministradorReportes.Reportes
{
    public class ReporteEscalatoriaConceptosBase : ReporteModulo1Base
    {
        #region Constructores

        public ReporteEscalatoriaConceptosBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the report to the container lets the container dispose it along with its other
        /// components.
        /// </summary>
        public ReporteEscalatoriaConceptosBase(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region Métodos privados

        public override bool PreparaReporte()
        {
            // Every repository and service query below runs inside this session, which closes when
            // the block ends.
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                base.PreparaReporte();

                CargaDatosProyecto(DatosReporte);

                // This relies on CargaDatosProyecto having set Proyecto; a null Proyecto throws
                // here.
                DatosReporte.Contrato = DatosReporte.Proyecto.Contrato;

                NHEscalatoriaRepository escalRep = new NHEscalatoriaRepository(
                    ProjectContext.ProjectSessionId);
                // The parameter value is unboxed as int, and the designer default is 0.
                DatosReporte.Escalatoria = escalRep.GetBusinessObject(
                    (int)ParamEscalatoria.Value);
                // The same list instance goes to the WBS service and is later filtered, so the
                // rows the service changes are the ones that get filtered.
                IList<EscalatoriaConceptoRow> listaEscalatoriaConceptos =
                    (IList<EscalatoriaConceptoRow>)new EscalatoriaConceptoService(
                        ProjectContext).ObtenerListaDeEscalatoriaConceptosRow(
                            DatosReporte.Escalatoria, null);
                // An override runs after the rows are loaded but before any numbering.
                OnBeforeProcesaReporteConWBS();
                // The service numbers rows using RenglonPadre as the parent link and Indice as the
                // key, with Agrupador as the grouping row type.
                ServicioReportesWBS<EscalatoriaConceptoRow, int,  Opus.BusinessDomain.Presupuesto.TipoDeRenglonPresupuesto> servicioWBS =
                    new ServicioReportesWBS<EscalatoriaConceptoRow, int,
                        Opus.BusinessDomain.Presupuesto.TipoDeRenglonPresupuesto>(
                            this, "", "", "RenglonPadre", "Agrupador",
                                listaEscalatoriaConceptos,
                                    r => r.Indice,
                                        Opus.BusinessDomain.Presupuesto.TipoDeRenglonPresupuesto.Agrupador, false);

                // This has to run before the filter below, because the filter sorts on WBS.
                ProcesarWBS(servicioWBS);
                // Agrupador rows take part in the numbering as parents but are dropped here. For
                // example, an agrupador with two unit-price children leaves just the two children,
                // ordered by WBS.
                DatosReporte.EscalatoriaConcepto = listaEscalatoriaConceptos
                    .Where(r => r.Tipo == Opus.BusinessDomain.Presupuesto.TipoDeRenglonPresupuesto.PrecioUnitario)
                        .OrderBy(r => r.WBS)
                            .ToList();

                // This replaces the design-time type set in InitializeComponent with the filled
                // instance.
                this.bindingSource.DataSource = DatosReporte;
            }

            // The result of base.PreparaReporte is ignored, so the method returns true whenever
            // nothing threw.
            return true;
        }

        protected virtual void OnBeforeProcesaReporteConWBS()
        {
        }

        /// <summary>
        /// An override that does not call servicioWBS.ProcesaReporteConWBS skips the numbering.
        /// </summary>
        protected virtual void ProcesarWBS(ServicioReportesWBS<EscalatoriaConceptoRow,
             int, Opus.BusinessDomain.Presupuesto.TipoDeRenglonPresupuesto> servicioWBS)
        {
            servicioWBS.ProcesaReporteConWBS();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ParamEscalatoria = new DevExpress.XtraReports.Parameters.Parameter();
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteEscalatoriaConceptos);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.KeepTogether = true;
            //
            // ParamEscalatoria
            //
            this.ParamEscalatoria.Description = "Ajuste de costos";
            this.ParamEscalatoria.Name = "ParamEscalatoria";
            this.ParamEscalatoria.Type = typeof(int);
            this.ParamEscalatoria.ValueInfo = "0";
            //
            // EncabezadoDeAgrupador
            //
            this.EncabezadoDeAgrupador.HeightF = 19.79167F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            //
            // PieDeAgrupador
            //
            this.PieDeAgrupador.HeightF = 22.91667F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            //
            // ReporteEscalatoriaConceptosBase
            //
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.DataMember = "EscalatoriaConcepto";
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 0, 0);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            ParamEscalatoria});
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
        #endregion

        #region Campos protegidos

        /// <summary>
        /// Created with the report and then filled by PreparaReporte. It is the object the binding
        /// source shows.
        /// </summary>
        public DatosReporteEscalatoriaConceptos DatosReporte = new DatosReporteEscalatoriaConceptos();

        #endregion

        #region Campos privados

        ///<summary>
        ///Campo requerido para el diseñador.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Identifies the escalatoria that the repository loads.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter ParamEscalatoria;

        public DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;

        public DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;

        #endregion
    }
}
