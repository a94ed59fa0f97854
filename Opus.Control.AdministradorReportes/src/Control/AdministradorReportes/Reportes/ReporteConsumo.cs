/*
 * Builds a DevExpress report of consumption records loaded through NHibernate, with a nested band
 * of quantities under each record. PreparaReporte fills a DatosReporteConsumo holder with the
 * Consumo list and binds it. As the report moves to each row, the row-changed handler queries that
 * record's CantidadesDeConsumo into the holder's Cantidad collection, which the detail band reads.
 * Four parameters steer loading: ImprimirTodo, a ClaveDesde–ClaveHasta contract key range picked
 * from lookup editors, and ConMovimientos.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.Parameters;
using NHibernate;
using NHibernate.Criterion;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.Domain.Consumos;
using Opus.Control.Domain.Contratos;
using System.Linq;
using System;
using JalreRex.Commons;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace Opus.Control.AdministradorReportes.Reportes {
    [ReportePublico]
    [DisplayName("Reporte de consumos")]
    public class ReporteConsumo : ReporteModulo2Base {
        private DatosReporteConsumo datosReporte;
        private IContainer components;
        private DetailReportBand DetailReport;
        private DetailBand Cantidades;
        private Parameter ImprimirTodo;
        private Parameter ClaveDesde;
        private Parameter ClaveHasta;
        private Parameter ConMovimientos;

        public ReporteConsumo() {
            datosReporte = new DatosReporteConsumo();
            InitializeComponent();
        }

        public ReporteConsumo(IContainer container) {
            datosReporte = new DatosReporteConsumo();
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// The Consumo list is filled before bindingSource takes the holder. The handler is
        /// attached last, so each printed row refreshes the quantities shown under it.
        /// </summary>
        public override bool PreparaReporte() {
            base.PreparaReporte();
            CargaDatosProyecto(datosReporte);
            datosReporte.Consumo = CargaDataSource();
            bindingSource.DataSource = datosReporte;
            this.DataSourceRowChanged += new DataSourceRowEventHandler(this.Reporte_DataSourceRowChanged);
            return true;
        }

        /// <summary>
        /// e.CurrentRow indexes datosReporte.Consumo, the list bound as the report's DataMember.
        /// Cantidad is cleared and refilled rather than replaced, so the detail band, bound to the
        /// same holder, sees only the current record's quantities. A record with none leaves it
        /// empty.
        /// </summary>
        private void Reporte_DataSourceRowChanged(object sender, DataSourceRowEventArgs e) {
            int currentRow = e.CurrentRow;
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                var consumo = datosReporte.Consumo[currentRow];
                var cantidades = session.CreateCriteria<CantidadesDeConsumo>()
                    .Add(Restrictions.Eq("EntidadPadre", consumo))
                    .List<CantidadesDeConsumo>();
                datosReporte.Cantidad.Clear();
                cantidades.ToList().ForEach(c => datosReporte.Cantidad.Add(c));
            }
        }

        /// <summary>
        /// The ConMovimientos filter runs in the database and keeps only records with
        /// CantidadUtilizada above zero. The key range runs in memory on the loaded list and is
        /// skipped when ImprimirTodo is true.
        /// </summary>
        private IList<Consumo> CargaDataSource() {
            IList<Consumo> lista;
            bool imprimirTodo = Convert.ToBoolean(Parameters["ImprimirTodo"].Value);
            bool conMovimientos = Convert.ToBoolean(Parameters["ConMovimientos"].Value);
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                ICriteria criterio = session.CreateCriteria<Consumo>();
                if (conMovimientos) {
                    criterio.Add(Restrictions.Gt("CantidadUtilizada", 0.0M));
                }
                lista = criterio.List<Consumo>();
                if (!imprimirTodo) {
                    string claveDesde = Parameters["ClaveDesde"] != null ? Convert.ToString(Parameters["ClaveDesde"].Value) : string.Empty;
                    string claveHasta = Parameters["ClaveHasta"] != null ? Convert.ToString(Parameters["ClaveHasta"].Value) : string.Empty;
                    // Ordinal-culture string comparison, inclusive at both ends: with keys "A10"
                    // to "A20", "A15" passes and "A2" also passes, since it sorts after "A10" and
                    // before "A20". A blank key leaves that end of the range open.
                    lista = lista.Where(o => (string.IsNullOrEmpty(claveDesde) || o.Contrato.Clave.CompareTo(claveDesde) >= 0) && (string.IsNullOrEmpty(claveHasta) || o.Contrato.Clave.CompareTo(claveHasta) <= 0)).ToList();
                }
            }
            return lista;
        }

        /// <summary>
        /// Only the two key parameters get lookup columns. Any other name yields an empty list.
        /// </summary>
        protected override List<LookUpColumnInfo> GetParameterList(string parameterName) {
            List<LookUpColumnInfo> lookupParameterList = new List<LookUpColumnInfo>();
            if (parameterName == "ClaveDesde" || parameterName == "ClaveHasta") {
                lookupParameterList.Add(new LookUpColumnInfo("Clave", 0, "Contrato"));
                lookupParameterList.Add(new LookUpColumnInfo("Descripcion", 0, "Descripción"));
            }
            return lookupParameterList;
        }

        /// <summary>
        /// The value member is set to Clave whatever valueMember is passed, so the chosen parameter
        /// value is the contract key that CargaDataSource compares. Null input is allowed, and a
        /// blank key leaves that end of the range open.
        /// </summary>
        protected override DevExpress.XtraEditors.LookUpEdit GetLookUpEdit(string displayMember, string valueMember, List<LookUpColumnInfo> columns) {
            DevExpress.XtraEditors.LookUpEdit lookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            lookUpEdit.Properties.DisplayMember = displayMember;
            lookUpEdit.Properties.ValueMember = "Clave";
            columns.ForEach(column => lookUpEdit.Properties.Columns.Add(column));
            lookUpEdit.Properties.NullText = "<Seleccione un elemento>";
            lookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            return lookUpEdit;
        }

        /// <summary>
        /// Offers only contracts whose TipoContrato is one of the three listed types. List builds
        /// the result before the session closes.
        /// </summary>
        protected override object GetParameterDataSource(string parameterName) {
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                ICriteria criterio = session.CreateCriteria<Contrato>();
                criterio.Add(Restrictions.Or(
                    Restrictions.Or(
                        Restrictions.Eq("TipoContrato", TipoContrato.Precio_Unitario),
                        Restrictions.Eq("TipoContrato", TipoContrato.Precio_Unitario_Asesoria)),
                    Restrictions.Eq("TipoContrato", TipoContrato.Unidades_De_Contrato))
                );
                return criterio.List<Contrato>();
            }
        }

        /// <summary>
        /// The first editor is read as a CheckEdit. While it is checked, editors 1 and 2 are
        /// disabled, and they are enabled again when it is cleared.
        /// </summary>
        protected override void VerificaCheck() {
            this.ListInfo[1].Editor.Enabled = !(this.ListInfo[0].Editor as DevExpress.XtraEditors.CheckEdit).Checked;
            this.ListInfo[2].Editor.Enabled = !(this.ListInfo[0].Editor as DevExpress.XtraEditors.CheckEdit).Checked;
        }

        /// <summary>
        /// components is disposed only on explicit disposal, before the base report releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The report's DataMember Consumo drives the main rows. DetailReport's DataMember
        /// Cantidad, on the same bindingSource, nests the quantities under each row. Both boolean
        /// parameters default to false, so by default the key range applies and records without
        /// movements are kept.
        /// </summary>
        private void InitializeComponent() {
            this.DetailReport = new DetailReportBand();
            this.Cantidades = new DetailBand();
            this.ImprimirTodo = new Parameter();
            this.ClaveDesde = new Parameter();
            this.ClaveHasta = new Parameter();
            this.ConMovimientos = new Parameter();
            ((ISupportInitialize)(this.bindingSource)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.bindingSource.DataSource = typeof(DatosReporteConsumo);
            this.PieDeReporte.HeightF = 21.875F;
            this.DetailReport.Bands.AddRange(new Band[] {
                this.Cantidades});
            this.DetailReport.DataMember = "Cantidad";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            this.Cantidades.HeightF = 19.79167F;
            this.Cantidades.Name = "Cantidades";
            this.ImprimirTodo.Description = "Imprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";
            this.ClaveDesde.Description = "Clave desde";
            this.ClaveDesde.Name = "ClaveDesde";
            this.ClaveHasta.Description = "Clave hasta";
            this.ClaveHasta.Name = "ClaveHasta";
            this.ConMovimientos.Description = "Sólo con movimientos";
            this.ConMovimientos.Name = "ConMovimientos";
            this.ConMovimientos.Type = typeof(bool);
            this.ConMovimientos.ValueInfo = "False";
            this.Bands.AddRange(new Band[] {
                this.Detalle,
                this.EncabezadoDeReporte,
                this.EncabezadoDePagina,
                this.PieDeReporte,
                this.PieDePagina,
                this.DetailReport});
            this.DataMember = "Consumo";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new Parameter[] {
                this.ImprimirTodo,
                this.ClaveDesde,
                this.ClaveHasta,
                this.ConMovimientos});
            this.Version = "13.2";
            this.Controls.SetChildIndex(this.DetailReport, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((ISupportInitialize)(this.bindingSource)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
