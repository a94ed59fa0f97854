/*
 * Builds an indices variant of the escalatoria detail report. CreateDatosReporte swaps in a
 * DatosReporteEscalatoriaIndices object, and callers fill it through the write-only Escalatoria
 * and Relativos setters. PreparaReporte runs the base preparation, applies system grouping and
 * ordering, and then binds the data object. The layout binds the report to the "Relativo" member
 * and adds one calculated field whose expression is read from resources.
 */
using System.ComponentModel;
using Opus.BusinessDomain.Escalatorias;
using Opus.Planet.AdministradorReportes.Datos;
using Jalrerex.Commons.Services.VisualReporting;
using System;
using Opus.Planet.AdministradorReportes.Reportes;


namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    public class ReporteEscalatoriaInidicesSistema : ReporteEscalatoriaDetalleSistema, IReporteSistema
    {
        
        private IContainer components;
        private DevExpress.XtraReports.UI.CalculatedField calculatedFieldTipo;
        
        public ReporteEscalatoriaInidicesSistema()
        {
            InitializeComponent();
        }
        
        
        
        
        public ReporteEscalatoriaInidicesSistema(IContainer container) : base(container)
        {
            container.Add(this);
            InitializeComponent();
        }
        
        
        public Escalatoria Escalatoria
        {
            set { DatosReporte.Escalatoria = value; }
        }

        /// <summary>
        /// The cast only holds because CreateDatosReporte returns DatosReporteEscalatoriaIndices;
        /// if that override changes, this setter throws InvalidCastException.
        /// </summary>
        public System.Collections.Generic.IList<RelativoRow> Relativos
        {
            set { ((DatosReporteEscalatoriaIndices)DatosReporte).Relativo = value; }
        }
        
        public void PreprocesaReporte()
        {
        }
        
        
        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            
            
            // Grouping and ordering are taken from ParamAgrupacion and ParamOrden, with field
            // names translated through equivalenciasAgrupaciones and EquivalenciasFieldName.
            var servicio = new ServicioReportesAgrupacionFiltros<ReporteModulo1Base>(
                this, ParamAgrupacion, ParamOrden, equivalenciasAgrupaciones, this.EquivalenciasFieldName, null);
            
            servicio.ProcesaAgrupadoresSistema();
            servicio.ProcesaOrdenamientoSistema();
            
            // The live data object is bound only after grouping and ordering are set, and it
            // replaces the design-time type assigned in InitializeComponent; the base result is
            // ignored, so this method always returns true.
            bindingSource.DataSource = DatosReporte;
            
            return true;
        }

        protected override DatosReporteEscalatoriaBase CreateDatosReporte()
        {
            return new DatosReporteEscalatoriaIndices();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReporteEscalatoriaInidicesSistema));
            this.calculatedFieldTipo = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteEscalatoriaIndices);
            // 
            // calculatedFieldTipo
            // 
            this.calculatedFieldTipo.DataMember = "Relativo";
            this.calculatedFieldTipo.Expression = resources.GetString("calculatedFieldTipo.Expression");
            this.calculatedFieldTipo.Name = "calculatedFieldTipo";
            // 
            // ReporteEscalatoriaInidicesSistema
            // 
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedFieldTipo});
            this.DataMember = "Relativo";
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
