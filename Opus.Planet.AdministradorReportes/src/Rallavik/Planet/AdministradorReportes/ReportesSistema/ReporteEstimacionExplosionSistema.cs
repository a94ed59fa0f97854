/*
 * Builds the system variant of the explosion-estimate report by attaching grouping, ordering and
 * optional footer totals to the base report. PreparaReporte runs the base preparation, then has
 * ServicioReportesAgrupacionFiltros apply paramAgrupacion and paramOrden, then binds DatosReporte.
 * Both constructors set the grouping equivalences and totalizable columns before
 * InitializeComponent. PreprocesaReporte adds summaries to the report footer only when
 * TotalizarReporte is true. paramAgrupacion and paramOrden should be assigned before
 * PreparaReporte is called.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraReports.UI;
using Jalrerex.Commons.Services.VisualReporting;
using Opus.Planet.AdministradorReportes;
using Opus.Planet.AdministradorReportes.Reportes;

#endregion

namespace Rallavik.Planet.AdministradorReportes.ReportesSistema
{
    public class ReporteEstimacionExplosionSistema : ReporteEstimacionExplosionBase, IReporteSistema
    {
        #region Propiedades

        #region Propiedades de Parámetros

        private bool totalizarReporte;

        public bool TotalizarReporte
        {
            get { return totalizarReporte; }
            set { totalizarReporte = value; }
        }

        #endregion

        /// <summary>
        /// A new dictionary is built on every read. It maps the grouping key Recurso.Naturaleza.Oid
        /// to Recurso.Naturaleza.Alias, and it is passed to the grouping service alongside
        /// equivalenciasAgrupadores.
        /// </summary>
        public Dictionary<string, string> EquivalenciasFieldName
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"Recurso.Naturaleza.Oid", "Recurso.Naturaleza.Alias"}
                };
            }
        }


        #endregion

        #region Constructores

        public ReporteEstimacionExplosionSistema()
        {
            // The same two collections are built in both constructors. columnasTotalizables feeds
            // both the grouping service and the footer summaries, so a column added here affects
            // both.
            equivalenciasAgrupadores = new Dictionary<string, string> {{"Recurso.Naturaleza.Oid", "Recurso.Naturaleza.Oid"}};
            columnasTotalizables = new List<string> {"Importe", "Porcentaje"};
            InitializeComponent();
        }

        public ReporteEstimacionExplosionSistema(IContainer container)
            : base(container)
        {
            equivalenciasAgrupadores = new Dictionary<string, string> {{"Recurso.Naturaleza.Oid", "Recurso.Naturaleza.Oid"}};
            columnasTotalizables = new List<string> {"Importe", "Porcentaje"};
            // Adding the report to the container lets the container dispose it along with its
            // other components.
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        public void PreprocesaReporte()
        {
            // With totals off, the footer band is left untouched.
            if (!TotalizarReporte) return;
            ServicioManejoDeTags<ReporteModulo1Base> servicioReporte =
                new ServicioManejoDeTags<ReporteModulo1Base>(this);
            // The summaries go in the ReportFooter band under the caption "Importe total", built
            // from the same columns handed to the grouping service.
            Band bandaTotales = Bands[BandKind.ReportFooter];
            servicioReporte.CreaSumariosEnBanda(bandaTotales, "Importe total", columnasTotalizables);
        }

        public List<GridColumn> paramAgrupacion;
        public List<GridColumn> paramOrden;
        Dictionary<string, string> equivalenciasAgrupadores;
        List<string> columnasTotalizables;

        public override bool PreparaReporte()
        {
            // The base result is ignored, and this override always returns true.
            base.PreparaReporte();

            var servicioAgrupacionOrden = new ServicioReportesAgrupacionFiltros<ReporteModulo1Base>(this, paramAgrupacion,
                paramOrden, equivalenciasAgrupadores, EquivalenciasFieldName,
                columnasTotalizables);
            // Grouping is applied before ordering, and the data source is bound only after both.
            servicioAgrupacionOrden.ProcesaAgrupadoresSistema();
            servicioAgrupacionOrden.ProcesaOrdenamientoSistema();
            bindingSource.DataSource = DatosReporte;

            return true;
        }

        #region Diseñador

        private IContainer components = null;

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
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // ReporteEstimacionExplosionSistema
            // 
            this.Font = new Font("Arial", 9.75F);
            this.Version = "19.1";
            ((ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
