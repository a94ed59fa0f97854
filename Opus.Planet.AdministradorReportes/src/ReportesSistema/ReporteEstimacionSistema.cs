/*
 * Produces the estimation report from an OpcionesReporteEstimacion object. CargarParametros must
 * run before processing: it stores the options and fills ParamEstimacion and ParamAmbito, and
 * OnBeforeProcesaReporteConWBS reads the option flags without a null check. ProcesarWBS formats
 * the bands and calls AfterFormatReport for each band and level. In Clasico format, rows of the
 * tree presentation are matched by Level: the detail band takes the Level 0 row, and a band at
 * level n takes the row at n+1. In NegritasBordes format, only group bands are made bold.
 */
using System.ComponentModel;
using Jalrerex.Commons.Services.VisualReporting;
using Opus.BusinessDomain.Escalatorias;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Presupuesto;
using Opus.Planet.AdministradorReportes.Reportes;
using System.Linq;
using System.Collections.Generic;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Services;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using JalreRex.Presentation;


namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    public class ReporteEstimacionSistema : ReporteEstimacionDetalle, IReporteSistema
    {
        private OpcionesReporteEstimacion _OpcionesEstimacion;
        private IContainer components;

        public OpcionesReporteEstimacion opcionesEstimacion
        {
            get { return _OpcionesEstimacion; }
            set { _OpcionesEstimacion = value; }
        }
        
        #region constructor
        public ReporteEstimacionSistema()
        {
            InitializeComponent();
        }
        #endregion
        
        #region constructor con contenedor
        /// <summary>
        /// Constructor de ReporteEstimacionSistema
        /// </summary>
        /// <param name="container"></param>
        public ReporteEstimacionSistema(IContainer container) : base(container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #endregion
        
        /// <summary>
        /// A new empty dictionary is returned on every get, so no field names are translated and
        /// anything a caller adds is lost.
        /// </summary>
        public Dictionary<string, string> EquivalenciasFieldName
        {
            get { return new Dictionary<string, string>();}
        }

        protected override void OnBeforeProcesaReporteConWBS()
        {
            base.OnBeforeProcesaReporteConWBS();
            
            // The six option flags are passed in this order, and they control the amount in words,
            // tax, group totals, the group amount in words, page totals and the page break per
            // group.
            var servicio = new ServicioReportesSistemaEstimacion(this,
                this.opcionesEstimacion.ImporteTotalConLetra,
                this.opcionesEstimacion.ImprimirImpuesto,
                this.opcionesEstimacion.TotalizarAgrupadores,
                this.opcionesEstimacion.ImporteAgrupadorConLetra,
                this.opcionesEstimacion.TotalizarPorPagina,
                this.opcionesEstimacion.SaltarHojaPorAgrupador);
            
            servicio.ProcesaBindingDeEstimaciones();
        }

        protected override void ProcesarWBS(ServicioReportesWBS<VolumenEstimacionVista, int, TipoDeRenglonPresupuesto> servicioWBS)
        {
            // AfterFormatReport is passed as the callback, so each band that the WBS service
            // formats reaches the level-based formatting below.
            servicioWBS.ProcesaReporteConWBS(new AfterFormatReportDelegate(AfterFormatReport));
            
            // The cast to TreeControlPresentation assumes that any Clasico presentation is of that
            // type; any other type throws InvalidCastException.
            if (this.Presentation != null && this.Presentation.TipoDeFormato == JalreRex.Presentation.TipoDeFormato.Clasico)
            {
                var service = new ServicioManejoDeTags<ReporteModulo1Base>(this);
                
                var bandAgrup = Bands[BandKind.Detail];
                
                // FirstOrDefault takes the first Level 0 row if there are several; if there are
                // none, the detail band keeps its formatting.
                var r = ((TreeControlPresentation)this.Presentation).Rows.FirstOrDefault(rr => rr.Level == 0);
                if(r != null)
                {
                    service.ProcesarFormatoRow(bandAgrup, r, true);
                }
            }
        }

        private void AfterFormatReport(DevExpress.XtraReports.UI.Band band, int nivel)
        {
            ServicioManejoDeTags<ReporteModulo1Base> service = new ServicioManejoDeTags<ReporteModulo1Base>(this);
            
            if (this.Presentation != null && this.Presentation.TipoDeFormato == JalreRex.Presentation.TipoDeFormato.Clasico)
            {
                // Level nivel + 1 is used, so a band reported at level 0 takes the Level 1 row,
                // and Level 0 stays reserved for the detail band in ProcesarWBS.
                RowPresentation row = ((TreeControlPresentation)this.Presentation).Rows.
                	FirstOrDefault(r => r.Level == nivel + 1);
                if (row != null)
                {
                    service.ProcesarFormatoRow(band, row, true);
                }
            }
            else if (this.Presentation != null && this.Presentation.TipoDeFormato == JalreRex.Presentation.TipoDeFormato.NegritasBordes && band is GroupBand)
            {
                // This branch runs only for GroupBand instances; other bands are left unchanged in
                // NegritasBordes format.
                service.ProcesaBoldRow(band);
            }
        }
        
        public void CargarParametros(OpcionesReporteEstimacion opciones
                                     , int estimacionOid)
        {
            opcionesEstimacion = opciones;
            ParamEstimacion.Value = estimacionOid;
            // The scope parameter comes from the IncluirConceptos option, and the estimation id
            // goes to ParamEstimacion.
            ParamAmbito.Value = opciones.IncluirConceptos;
        }
        
        /// <summary>
        /// Does nothing for this report; preparation happens in the WBS hooks instead.
        /// </summary>
        public void PreprocesaReporte()
        {
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
        }
    }
}
