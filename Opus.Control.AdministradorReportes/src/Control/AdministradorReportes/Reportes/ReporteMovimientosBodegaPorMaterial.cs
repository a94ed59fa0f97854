/*
 * Builds a landscape warehouse-movement report whose master rows are EstadoDeBodega records,
 * optionally limited to a RecursoClave range, each followed by its Entrada and Salida
 * MovimientoDeBodega records. PreparaReporte loads project data, reads ImprimirTodo, fills
 * datosReporte.Material through CargaDataSource and binds datosReporte to bindingSource. As the
 * engine reaches each master row, Reporte_DataSourceRowChanged queries that row's movements in a
 * fresh NHibernate session and refills the lists the two detail bands read.
 * GetParameterDataSource, GetParameterList and VerificaCheck drive the parameter panel, offering
 * lookup choices for the two code bounds and disabling them while ImprimirTodo is checked.
 */
namespace Opus.Control.AdministradorReportes.Reportes
{
    using Opus.Control.Domain.Bodega;
    using Opus.Control.AdministradorReportes.Datos;
    using JalreRex.Commons.Services.Reporting.Custom;
    using NHibernate;
    using NHibernate.Criterion;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.Generic;
    using System;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraEditors.Controls;

    [ReportePublicoAttribute]
    [DisplayName("Reporte movimientos de bodega por material")]
    public class ReporteMovimientosBodegaPorMaterial : ReporteModulo2Base
    {
        public ReporteMovimientosBodegaPorMaterial() : base()
        {
            // Data object is created before InitializeComponent so it exists when the report is
            // prepared.
            this.datosReporte = new DatosReporteMovimientosBodegaPorMaterial();
            InitializeComponent();
            this.Landscape = true;
        }

        /// <summary>
        /// Registers the report with the given container before building the layout; a null
        /// container throws at container.Add.
        /// </summary>
        public ReporteMovimientosBodegaPorMaterial(System.ComponentModel.IContainer container)
            : base()
        {
            this.datosReporte = new DatosReporteMovimientosBodegaPorMaterial();
            container.Add(this);
            InitializeComponent();
            this.Landscape = true;
        }

        public override bool PreparaReporte()
        {
            // Project data is loaded before base.PreparaReporte and before the parameters are
            // read.
            this.CargaDatosProyecto(this.datosReporte);
            base.PreparaReporte();
            // Convert.ToBoolean turns a null value into false, and the designer default is
            // "False", so the code range applies unless the user checks ImprimirTodo.
            bool imprimirTodo = Convert.ToBoolean(Parameters["ImprimirTodo"].Value);
            this.datosReporte.Material = CargaDataSource(imprimirTodo);
            // The whole data object is bound rather than the list, so DataMember "Material" and
            // the band members "Entrada" and "Salida" all resolve against datosReporte.
            bindingSource.DataSource = this.datosReporte;
            // Subscribed on every call, so each PreparaReporte adds one more handler and the
            // movement queries repeat once per subscription.
            this.DataSourceRowChanged += new DataSourceRowEventHandler(Reporte_DataSourceRowChanged);
            return true;
        }

        /// <summary>
        /// Shared by PreparaReporte, which sets Material, and the row handler, which reuses its
        /// Entrada and Salida lists; both constructors create it.
        /// </summary>
        private DatosReporteMovimientosBodegaPorMaterial datosReporte;

        private void Reporte_DataSourceRowChanged(Object sender, DataSourceRowEventArgs e)
        {
            // Used directly as an index into Material, so it must stay in step with the list bound
            // at PreparaReporte.
            int rowId = e.CurrentRow;
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                // The master rows come from datosReporte.Material, so rowId indexes the same list
                // CargaDataSource returned; Entrada and Salida are refilled per row because both
                // detail bands bind to them through bindingSource.
                EstadoDeBodega estadoDeBodega = this.datosReporte.Material[rowId];
                // Each master row costs two movement queries, so 50 materials give 100 queries per
                // subscribed handler.
                IList<MovimientoDeBodega> movimientosEntrada = session.CreateCriteria(typeof(MovimientoDeBodega))
                    .Add(Restrictions.Eq("EstadoDeBodega", estadoDeBodega))
                    .Add(Restrictions.Eq("TipoDeDocumento", TipoDeDocumentoBodega.Entrada))
                    .List<MovimientoDeBodega>();
                // Cleared before refilling, otherwise movements of the previous material would
                // print under this one.
                this.datosReporte.Entrada.Clear();
                // Filling in place keeps the same list object the Entradas band is bound to,
                // instead of swapping in a new one.
                movimientosEntrada.ToList().ForEach(c => this.datosReporte.Entrada.Add(c));
                IList<MovimientoDeBodega> movimientosSalida = session.CreateCriteria(typeof(MovimientoDeBodega))
                    .Add(Restrictions.Eq("EstadoDeBodega", estadoDeBodega))
                    .Add(Restrictions.Eq("TipoDeDocumento", TipoDeDocumentoBodega.Salida))
                    .List<MovimientoDeBodega>();
                this.datosReporte.Salida.Clear();
                movimientosSalida.ToList().ForEach(c => this.datosReporte.Salida.Add(c));
            }
        }

        private IList<EstadoDeBodega> CargaDataSource(bool imprimirTodo)
        {
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var material = session.CreateCriteria(typeof(EstadoDeBodega))
                .SetFetchMode("Recurso", FetchMode.Eager).List<EstadoDeBodega>();
                // Filtering runs in memory after loading every EstadoDeBodega, so the Recurso
                // fetch is eager to read RecursoClave without the session.
                if (!imprimirTodo)
                {
                    // A missing parameter or an unselected lookup gives an empty bound, which
                    // leaves that end of the range open.
                    string claveDesde = Parameters["ClaveDesde"] != null ? Convert.ToString(Parameters["ClaveDesde"].Value) : string.Empty;
                    // Example: ClaveDesde "B" with an empty ClaveHasta keeps every RecursoClave
                    // sorting at or after "B"; both empty keep every row.
                    string claveHasta = Parameters["ClaveHasta"] != null ? Convert.ToString(Parameters["ClaveHasta"].Value) : string.Empty;
                    // Ordinal-free string comparison with CompareTo is culture-sensitive; both
                    // bounds are inclusive, so a material whose code equals ClaveDesde or
                    // ClaveHasta is printed. If ClaveDesde sorts after ClaveHasta, the list is
                    // empty.
                    return material.Where(r => (string.IsNullOrEmpty(claveDesde) || r.RecursoClave.CompareTo(claveDesde) >= 0) && (string.IsNullOrEmpty(claveHasta) || r.RecursoClave.CompareTo(claveHasta) <= 0)).ToList();
                }
                // With ImprimirTodo set, every EstadoDeBodega is returned in query order, since no
                // ordering is applied.
                return material;
            }
        }

        protected override object GetParameterDataSource(string parameterName)
        {
            // parameterName is ignored, so every parameter asking for a source gets the full
            // EstadoDeBodega list, with Recurso loaded eagerly so the lookup can read it after the
            // session closes.
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                // Lookup source for the range parameters; columns shown come from
                // GetParameterList.
                return session.CreateCriteria(typeof(EstadoDeBodega))
                    .SetFetchMode("Recurso", FetchMode.Eager).List<EstadoDeBodega>();
            }
        }

        protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
        {
            List<LookUpColumnInfo> columns = new List<LookUpColumnInfo>();
            // Only the two range bounds get lookup columns; other parameters get an empty list.
            if (parameterName == "ClaveDesde" || parameterName == "ClaveHasta")
            {
                // These field names must be EstadoDeBodega properties; RecursoClave is also the
                // value the range filter compares.
                columns.Add(new LookUpColumnInfo("RecursoClave", 0, "Clave"));
                columns.Add(new LookUpColumnInfo("RecursoDescripcion", 0, "Descripcion"));
            }
            return columns;
        }

        /// <summary>
        /// ListInfo positions follow the Parameters order: 0 ImprimirTodo, 1 ClaveDesde, 2
        /// ClaveHasta. Checking ImprimirTodo disables both bounds.
        /// </summary>
        protected override void VerificaCheck()
        {
            this.ListInfo[1].Editor.Enabled = !(this.ListInfo[0].Editor as DevExpress.XtraEditors.CheckEdit).Checked;
            this.ListInfo[2].Editor.Enabled = !(this.ListInfo[0].Editor as DevExpress.XtraEditors.CheckEdit).Checked;
        }

        #region Generated Code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// components is disposed only when disposing is true; base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: the report iterates Material, and two detail reports on the same bindingSource
        /// print Entrada at level 0 and Salida at level 1 under each material, each skipped when
        /// its list is empty because PrintOnEmptyDataSource is false.
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Entradas = new DevExpress.XtraReports.UI.DetailBand();
            this.DetailReport2 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Salidas = new DevExpress.XtraReports.UI.DetailBand();
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveDesde = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveHasta = new DevExpress.XtraReports.Parameters.Parameter();
            this.PieDeEntrada = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.PieDeSalida = new DevExpress.XtraReports.UI.GroupFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteMovimientosBodegaPorMaterial);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Entradas,
            this.PieDeEntrada});
            this.DetailReport.DataMember = "Entrada";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            this.DetailReport.ReportPrintOptions.PrintOnEmptyDataSource = false;

            // 
            // Entradas
            // 
            this.Entradas.HeightF = 19.79167F;
            this.Entradas.Name = "Entradas";
            // 
            // DetailReport2
            // 
            this.DetailReport2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Salidas,
            this.PieDeSalida});
            this.DetailReport2.DataMember = "Salida";
            this.DetailReport2.DataSource = this.bindingSource;
            this.DetailReport2.Level = 1;
            this.DetailReport2.Name = "DetailReport2";
            this.DetailReport2.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // Salidas
            // 
            this.Salidas.HeightF = 19.79167F;
            this.Salidas.Name = "Salidas";
            // 
            // ImprimirTodo
            // 
            this.ImprimirTodo.Description = "Imprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";
            // 
            // ClaveDesde
            // 
            this.ClaveDesde.Description = "Clave desde";
            this.ClaveDesde.Name = "ClaveDesde";
            // 
            // ClaveHasta
            // 
            this.ClaveHasta.Description = "Clave hasta";
            this.ClaveHasta.Name = "ClaveHasta";
            // 
            // PieDeEntrada
            // 
            this.PieDeEntrada.HeightF = 28.125F;
            this.PieDeEntrada.Name = "PieDeEntrada";
            // 
            // PieDeSalida
            // 
            this.PieDeSalida.HeightF = 32.29167F;
            this.PieDeSalida.Name = "PieDeSalida";
            // 
            // ReporteSalidasBodegaPorMaterial
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport2,
            this.DetailReport});
            this.Bookmark = "ReporteSalidasBodegaPorMaterial";
            this.DataMember = "Material";
            this.DefaultPrinterSettingsUsing.UseLandscape = true;
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirTodo,
            this.ClaveDesde,
            this.ClaveHasta});
            this.Version = "19.1";

            this.Controls.SetChildIndex(this.DetailReport, 0);
            this.Controls.SetChildIndex(this.DetailReport2, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private DevExpress.XtraReports.UI.DetailBand Entradas;
        private DevExpress.XtraReports.UI.DetailBand Salidas;
        /// <summary>
        /// Parameters are read elsewhere by their Name strings and by position in ListInfo, so
        /// renaming or reordering them here must be matched in PreparaReporte, CargaDataSource,
        /// GetParameterList and VerificaCheck.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter ClaveDesde;
        private DevExpress.XtraReports.Parameters.Parameter ClaveHasta;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeEntrada;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeSalida;
    }
}
