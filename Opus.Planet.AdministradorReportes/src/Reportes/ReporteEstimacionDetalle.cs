/*
 * Builds the estimation detail report. After base preparation, PreparaReporte filters
 * renglonesEstimacion by the scope in ParamAmbito, sorts the kept rows by WBS and binds them
 * through bindingSource. InitializeComponent only adds an empty detail band and two 100-unit
 * margin bands.
 */
#region Using Directives

using DevExpress.XtraReports.UI;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Presupuesto;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Opus.Planet.AdministradorReportes.Reportes
{
    public class ReporteEstimacionDetalle : ReporteEstimacionBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;

        #region Constructores, destructores, Overrides y eventos
        public ReporteEstimacionDetalle() : base()
        {
            InitializeComponent();
        }

        public ReporteEstimacionDetalle(System.ComponentModel.IContainer container)
            : base(container)
        {
            container.Add(this);

            this.InitializeComponent();
        }
        #endregion

        #region Implementacion

        /// <summary>
        /// Método que se llama estando en el formato del reporte y que sirve para llenar los datos que van a ser conectados al dataSource del reporte.
        /// </summary>
        public override bool PreparaReporte()
        {
            // The base result is ignored, and this method returns true whatever it reports.
            base.PreparaReporte();
            AmbitoEstimacion ambito = (AmbitoEstimacion)this.ParamAmbito.Value;
            //Ambito: no se le aplica filtro
            //ConAvanceAcumulado: filtar con volumen acumulado != 0
            //ConAvanceEnLaEstimacion: filtrar con volumen de estimación != 0
            DatosReporte.REstimacion = renglonesEstimacion.Where(r => (r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario && 
                                                                      (ambito == AmbitoEstimacion.Todos || 
                                                                       (ambito == AmbitoEstimacion.ConAvanceAcumulado && r.VolumenAcumulado != 0.0m) || 
                                                                       (ambito == AmbitoEstimacion.ConAvanceEnLaEstimacion && r.VolumenDeEstimacion != 0.0m))) || 
                                                                      ((r.Tipo == TipoDeRenglonPresupuesto.General) && (r.NumHijos == 0) && (ambito == AmbitoEstimacion.Todos)))
                                                                .OrderBy(r => r.WBS).ToList();

            // The data source is assigned only after REstimacion holds the filtered, sorted list,
            // so the bands bind to that list.
            this.bindingSource.DataSource = this.DatosReporte;
            return true;
        }

        #endregion

        #region Métodos generados por el Asistente para crear formularios de OPUS

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Margins are set to 100 units each. The detail band has no controls, so the layout of the
        /// printed rows comes from the base report.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 100F;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 100F;
            // 
            // Bands
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
