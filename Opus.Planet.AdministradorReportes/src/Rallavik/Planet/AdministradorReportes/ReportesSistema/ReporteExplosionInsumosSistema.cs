/*
 * Builds the system variant of the inputs-explosion report. Its rows come from RecursosAImprimir,
 * which PreparaReporte places in DatosReporte.Explosion before binding. PreprocesaReporte always
 * applies grouping and ordering through ServicioReportesAgrupacionFiltros, and adds footer
 * summaries only when TotalizarReporte is true. The calculated field "BOC" gives each Explosion
 * row a one-character marker based on the resource's type and composition. EquivalenciasFieldName
 * redirects grouping by Recurso.Composicion to that calculated field, so groups follow the marker.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Jalrerex.Commons.Services.VisualReporting;
using Opus.Planet.AdministradorReportes;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.Recursos;
using DevExpress.XtraGrid.Columns;

#endregion 

namespace Rallavik.Planet.AdministradorReportes.ReportesSistema
{
    public class ReporteExplosionInsumosSistema : ReporteExplosionInsumosBase, IReporteSistema
    { 
        #region Propiedades

        private bool totalizarReporte;

        public bool TotalizarReporte
        {
            get { return totalizarReporte; }
            set { totalizarReporte = value; }
        }

        /// <summary>
        /// Must be set before PreparaReporte. It becomes DatosReporte.Explosion, the data member
        /// the calculated field reads.
        /// </summary>
        public List<DetalleExplosionPresupuesto> RecursosAImprimir;

        public List<GridColumn> ParamAgrupacion;
        public List<GridColumn> ParamOrden;
        Dictionary<string, string> equivalenciasAgrupaciones;
        List<string> columnasTotalizables;

        #region Equivalencia entre datos y tabla mostrada
        /// <summary>
        /// A new dictionary is built on every read. Recurso.Composicion maps to the calculated
        /// field's name, and Recurso.Naturaleza.Oid maps to its Alias.
        /// </summary>
        public Dictionary<string, string> EquivalenciasFieldName
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"Recurso.Composicion", "calculatedFieldComposicion"},
                    {"Recurso.Naturaleza.Oid", "Recurso.Naturaleza.Alias"}
                };
            }
        }
        #endregion

        #endregion

        #region Constructores

        public ReporteExplosionInsumosSistema()
        {
            equivalenciasAgrupaciones = new Dictionary<string, string>
            {
                {"Recurso.Naturaleza.Oid", "Recurso.Naturaleza.Oid"}
            };
            // These six columns are handed both to the grouping service and to the footer
            // summaries. The same list is repeated in the other constructor, so the two must be
            // changed together.
            columnasTotalizables = new List<string>
            {
                "Importe",
                "ImporteMn",
                "ImporteMe",
                "Porcentaje",
                "PesoTotal",
                "ImporteSinRendimiento"
            };
            InitializeComponent();
        }

        public ReporteExplosionInsumosSistema(Container container)
            : base(container)
        {
            equivalenciasAgrupaciones = new Dictionary<string, string>
            {
                {"Recurso.Naturaleza.Oid", "Recurso.Naturaleza.Oid"}
            };
            columnasTotalizables = new List<string>
            {
                "Importe",
                "ImporteMn",
                "ImporteMe",
                "Porcentaje",
                "PesoTotal",
                "ImporteSinRendimiento"
            };
            // Registering with the container lets it dispose this report together with its other
            // components.
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region Metodos Publicos

        public void PreprocesaReporte()
        {
            // Unlike the totals below, grouping and ordering run regardless of TotalizarReporte.
            ServicioReportesAgrupacionFiltros<ReporteModulo1Base> servicioReporte =
                new ServicioReportesAgrupacionFiltros<ReporteModulo1Base>(this, ParamAgrupacion, ParamOrden, equivalenciasAgrupaciones, EquivalenciasFieldName, columnasTotalizables);

            // Procesar agrupadores de sistemas.
            servicioReporte.ProcesaAgrupadoresSistema();
            servicioReporte.ProcesaOrdenamientoSistema();

            // Without totals, the method stops after grouping and ordering, and the footer gets no
            // summaries.
            if (!TotalizarReporte)
                return;

            ServicioManejoDeTags<ReporteModulo1Base> servicioManejo =
                new ServicioManejoDeTags<ReporteModulo1Base>(this);
            Band bandaTotales = Bands[BandKind.ReportFooter];
            servicioManejo.CreaSumariosEnBanda(bandaTotales, "Importe total", columnasTotalizables);
        }

        public override bool PreparaReporte()
        {
            // The base result is discarded, and this override always returns true.
            base.PreparaReporte();
            // This is assigned after base.PreparaReporte, so the printed rows are
            // RecursosAImprimir, whatever the base preparation left in Explosion.
            DatosReporte.Explosion = RecursosAImprimir;

            bindingSource.DataSource = DatosReporte;
            return true;
        }

        #endregion     
        #region Manejador

        private void calculatedFieldComposicion_GetValue(object sender, GetValueEventArgs e)
        {
            // The cast throws if the current row is not a DetalleExplosionPresupuesto. A null row
            // leaves e.Value unset.
            DetalleExplosionPresupuesto detalleActual = (DetalleExplosionPresupuesto)GetCurrentRow();

            if (detalleActual != null)
            {
                // Labour is checked first, so a compound labour resource still shows "H". A
                // compound non-labour resource shows "+", and every other resource shows an empty
                // string.
                if (detalleActual.Recurso.Tipo == TipoDeRecurso.ManoDeObra)
                {
                    e.Value = "H";
                    return;
                }
                e.Value = detalleActual.Recurso.Composicion == ComposicionDeRecurso.Compuesto ? "+" : string.Empty;
            }
        }

        #endregion

        #region Diseñador

        private IContainer components = null;
        protected CalculatedField calculatedFieldComposicion;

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
            this.calculatedFieldComposicion = new CalculatedField();
            ((ISupportInitialize)(this.bindingSource)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // Detalle
            // 
            this.Detalle.HeightF = 38.74998F;
            // 
            // calculatedFieldComposicion
            // 
            this.calculatedFieldComposicion.DataMember = "Explosion";
            this.calculatedFieldComposicion.DisplayName = "BOC";
            this.calculatedFieldComposicion.FieldType = FieldType.String;
            this.calculatedFieldComposicion.Name = "calculatedFieldComposicion";
            this.calculatedFieldComposicion.GetValue += new GetValueEventHandler(this.calculatedFieldComposicion_GetValue);
            // 
            // ReporteExplosionInsumosSistema
            // 
            this.Bands.AddRange(new Band[] {
                this.Detalle,
                this.EncabezadoDeReporte,
                this.EncabezadoDePagina,
                this.PieDeReporte,
                this.PieDePagina});
            this.CalculatedFields.AddRange(new CalculatedField[] {
                this.calculatedFieldComposicion});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            ((ISupportInitialize)(this.bindingSource)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
