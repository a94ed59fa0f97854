/*
 * Prints the system version of the estimation summary report. CargarParametros stores the options
 * and fills the estimation, scope and grouping-level parameters, so it has to run before the
 * report is processed. Before WBS processing, OnBeforeProcesaReporteConWBS hands six option flags
 * to ServicioReportesSistemaEstimacion to bind the estimation data. ProcesarWBS then runs WBS
 * formatting with AfterFormatReport as the per-band callback. It finishes by styling bands from
 * the Presentation: presentation rows in Clasico format, or bold group bands in NegritasBordes
 * format.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Jalrerex.Commons.Services.VisualReporting;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Presupuesto;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Opciones;
using System;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using System.Linq;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Planet.AdministradorReportes.Services;
using JalreRex.Presentation;


namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    public class ReporteEstimacionResumenSistema:ReporteEstimacionResumen, IReporteSistema
    {
        /// <summary>
        /// Stays null until CargarParametros or the property setter assigns it.
        /// </summary>
        private OpcionesReporteEstimacionResumen _OpcionesEstimacionResumen;
        private IContainer components;

        public OpcionesReporteEstimacionResumen opcionesEstimacionResumen
        {
            get { return _OpcionesEstimacionResumen; }
            set { _OpcionesEstimacionResumen = value; }
        }
        
        #region constructor
        public ReporteEstimacionResumenSistema()
        {
            InitializeComponent();
        }
        #endregion
        
        #region constructor con contenedor
        /// <summary>
        /// Constructor de ReporteEstimacionResumenSistema
        /// </summary>
        /// <param name="container"></param>
        public ReporteEstimacionResumenSistema(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #endregion
        
        /// <summary>
        /// Exposes the inherited EquivalenciasEstimacion map, so field-name equivalences come from
        /// the base estimation report.
        /// </summary>
        public Dictionary<string, string> EquivalenciasFieldName
        {
            get { return EquivalenciasEstimacion; }
        }

        /// <summary>
        /// Required by IReporteSistema. It is empty, so this report does no preprocessing step.
        /// </summary>
        public void PreprocesaReporte()
        {
        }


        protected override void OnBeforeProcesaReporteConWBS()
        {
            base.OnBeforeProcesaReporteConWBS();
            
            // The six option flags are passed positionally; their order must match the service
            // constructor.
            var servicio = new ServicioReportesSistemaEstimacion(this,
                this.opcionesEstimacionResumen.ImporteTotalConLetra,
                this.opcionesEstimacionResumen.ImprimirImpuesto,
                this.opcionesEstimacionResumen.TotalizarAgrupadores,
                this.opcionesEstimacionResumen.ImporteAgrupadorConLetra,
                this.opcionesEstimacionResumen.TotalizarPorPagina,
                this.opcionesEstimacionResumen.SaltarHojaPorAgrupador);
            
            servicio.ProcesaBindingDeEstimaciones();
        }

        protected override void ProcesarWBS(ServicioReportesWBS<VolumenEstimacionVista, int, TipoDeRenglonPresupuesto> servicioWBS)
        {
            // WBS formatting runs first; the Clasico branch below then restyles the detail band
            // with the level-0 row, overriding what the callback applied.
            servicioWBS.ProcesaReporteConWBS(new AfterFormatReportDelegate(AfterFormatReport));
            
            if (this.Presentation != null && this.Presentation.TipoDeFormato == JalreRex.Presentation.TipoDeFormato.Clasico)
            {
                var service = new ServicioManejoDeTags<ReporteModulo1Base>(this);
                
                var bandAgrup = Bands[BandKind.Detail];
                
                // The cast assumes a Clasico presentation is always a TreeControlPresentation; any
                // other type throws here. With no level-0 row the detail band keeps its WBS
                // formatting.
                var r = ((TreeControlPresentation)this.Presentation).Rows.FirstOrDefault(rr => rr.Level == 0);
                if(r != null)
                {
                    service.ProcesarFormatoRow(bandAgrup, r, true);
                }
            }
        }
        
        /// <summary>
        /// Callback invoked per formatted band; nivel is zero-based while presentation rows start
        /// at the detail's level 0, so band nivel 0 takes the row with Level 1.
        /// </summary>
        private void AfterFormatReport(DevExpress.XtraReports.UI.Band band, int nivel)
        {
            // The tag service is built on every callback, even when neither format branch applies.
            ServicioManejoDeTags<ReporteModulo1Base> service = new ServicioManejoDeTags<ReporteModulo1Base>(this);
            
            // With a null Presentation, or a format other than Clasico or NegritasBordes, the band
            // keeps its WBS formatting.
            if (this.Presentation != null && this.Presentation.TipoDeFormato == JalreRex.Presentation.TipoDeFormato.Clasico)
            {
                RowPresentation row = ((TreeControlPresentation)this.Presentation).Rows.
                	FirstOrDefault(r => r.Level == nivel + 1);
                if (row != null)
                {
                    service.ProcesarFormatoRow(band, row, true);
                }
            }
            else if (this.Presentation != null && this.Presentation.TipoDeFormato == JalreRex.Presentation.TipoDeFormato.NegritasBordes && band is GroupBand)
            {
                service.ProcesaBoldRow(band);
            }
        }
        
        /// <summary>
        /// Must be called before printing: OnBeforeProcesaReporteConWBS reads
        /// opcionesEstimacionResumen and throws NullReferenceException if it is still null.
        /// </summary>
        public void CargarParametros(OpcionesReporteEstimacionResumen opciones
                                     , int estimacionOid)
        {
            opcionesEstimacionResumen = opciones;
            ParamEstimacion.Value = estimacionOid;
            // The scope parameter takes the IncluirConceptos flag, and the grouping depth takes
            // NivelDeAgrupadores.
            ParamAmbito.Value = opciones.IncluirConceptos;
            ParamNivel.Value = opciones.NivelDeAgrupadores;
        }
        
        /// <summary>
        /// Disposes the designer components first, then lets the base report release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Only ParamEstimacion and ParamNivel are registered in Parameters here.
        /// PrintOnEmptyDataSource is false, so an estimation with no rows produces no printed
        /// pages.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // ParamEstimacion
            // 
            this.ParamEstimacion.ValueInfo = "";
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 17.70833F;
            // 
            // ReporteEstimacionResumenSistema
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ParamEstimacion,
            this.ParamNivel});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
