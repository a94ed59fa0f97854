/*
 * Builds a report of stock-room exit documents grouped by task, with each task's stock movements
 * listed beneath it. PreparaReporte loads the project, checks that stock is tracked by contract,
 * and then calls CargaDataSource to fill the shared datosReporte with exit documents and their
 * distinct tasks. It binds that object so the master rows are the tasks. As each master row
 * changes, Reporte_DataSourceRowChanged queries that task's movements into
 * datosReporte.Movimiento, which feeds the detail band. The handler relies on Documento and Tarea
 * already being loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using NHibernate;
using NHibernate.Criterion;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraEditors.Controls;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Control.AdministradorReportes.Datos;
using System.Linq;
using DevExpress.XtraEditors;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Reporte salidas de bodega por tarea")]
    public class ReporteSalidasBodegaPorTarea : ReporteModulo2Base
    {
        /// <summary>
        /// Shared by every step. Documento and Tarea are set once per preparation, while Movimiento
        /// is cleared and refilled for each task row.
        /// </summary>
        private DatosReporteDocumentosBodega datosReporte;
        private IContainer components;
        private DetailReportBand DetailReport;
        private DetailBand Movimientos;
        private Parameter ImprimirTodo;
        private Parameter ClaveDesde;
        private Parameter ClaveHasta;

        public ReporteSalidasBodegaPorTarea()
        {
            datosReporte = new DatosReporteDocumentosBodega();
            InitializeComponent();
        }

        public ReporteSalidasBodegaPorTarea(IContainer container)
        {
            datosReporte = new DatosReporteDocumentosBodega();
            container.Add(this);

            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            CargaDatosProyecto(datosReporte);

            // On any other configuration it shows a warning and returns true without calling the
            // base preparation, loading data or binding the source.
            if(datosReporte.Proyecto.TipoDeMovimientoDeBodega != Domain.Bodega.ConfiguracionSalidasDeBodega.PorContrato)
            {
                XtraMessageBox.Show("Para utilizar este reporte se debe llevar el control de la bodega por contrato actividad.",
                                      "OPUS PLANEACIÓN Y CONTROL INTEGRAL", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return true;
            }

            base.PreparaReporte();

            // The lists are filled before the binding source is pointed at datosReporte, so the
            // bands see loaded data.
            CargaDataSource();
            bindingSource.DataSource = datosReporte;

            base.DataSourceRowChanged += new DataSourceRowEventHandler(Reporte_DataSourceRowChanged);

            return true;
        }

        /// <summary>
        /// e.CurrentRow indexes datosReporte.Tarea because Tarea is the report's master DataMember.
        /// The query takes every movement whose EntidadPadre is one of that task's exit documents.
        /// EstadoDeBodega and its Recurso are fetched by join in the same query, before the session
        /// closes.
        /// </summary>
        private void Reporte_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            int currentRow = e.CurrentRow;

            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                Domain.PlanDeEjecucion.Tarea tarea = datosReporte.Tarea[currentRow];

                var documentosDeTarea = datosReporte.Documento.Where(d => d.Tarea == tarea);

                IList<Domain.Bodega.MovimientoDeBodega> movimientosList = session.CreateCriteria(typeof(Domain.Bodega.MovimientoDeBodega))
                                                                            .Add(Restrictions.In("EntidadPadre", documentosDeTarea.ToList()))
                                                                            .SetFetchMode("EstadoDeBodega", FetchMode.Join)
                                                                            .SetFetchMode("EstadoDeBodega.Recurso", FetchMode.Join)
                                                                            .List<Domain.Bodega.MovimientoDeBodega>();

                // Clearing first means the detail band shows only the current task's movements,
                // not those accumulated from earlier rows.
                datosReporte.Movimiento.Clear();
                movimientosList.ToList().ForEach(c => datosReporte.Movimiento.Add(c));
            }

        }

        /// <summary>
        /// Runs two queries on the same filter, exit documents only. The first returns the
        /// documents themselves, and the second projects their distinct Tarea values. For example,
        /// three exit documents spread over two tasks yield three documents and two tasks.
        /// </summary>
        private void CargaDataSource()
        {
            bool imprimirTodo = Convert.ToBoolean(Parameters["ImprimirTodo"].Value);

            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                IList<Domain.Bodega.DocumentoDeBodega> documentosList = session.CreateCriteria(typeof(Domain.Bodega.DocumentoDeBodega))
                                                                                .Add(Restrictions.Eq("TipoDeDocumento", Domain.Bodega.TipoDeDocumentoBodega.Salida))
                                                                                .List<Domain.Bodega.DocumentoDeBodega>();

                IList<Domain.PlanDeEjecucion.Tarea> tareasList = session.CreateCriteria(typeof(Domain.Bodega.DocumentoDeBodega))
                                                                                .SetProjection(Projections.Distinct(Projections.Property("Tarea")))
                                                                                .Add(Restrictions.Eq("TipoDeDocumento", Domain.Bodega.TipoDeDocumentoBodega.Salida))
                                                                                .List<Domain.PlanDeEjecucion.Tarea>();

                // With ImprimirTodo unchecked, only tasks whose key falls between ClaveDesde and
                // ClaveHasta, inclusive, are kept; the comparison is on strings, so "10" sorts
                // before "9". A blank key leaves that end of the range open.
                if (!imprimirTodo)
                {
                    string claveDesde = Parameters["ClaveDesde"] != null ? Convert.ToString(Parameters["ClaveDesde"].Value) : string.Empty;
                    string claveHasta = Parameters["ClaveHasta"] != null ? Convert.ToString(Parameters["ClaveHasta"].Value) : string.Empty;

                    tareasList = tareasList.Where(t => (string.IsNullOrEmpty(claveDesde) || t.Clave.CompareTo(claveDesde) >= 0) && (string.IsNullOrEmpty(claveHasta) || t.Clave.CompareTo(claveHasta) <= 0)).ToList();
                }

                // Documento is left unfiltered by the key range; the row handler narrows it to one
                // task at a time.
                datosReporte.Documento = documentosList;
                datosReporte.Tarea = tareasList;
            }
        }

        /// <summary>
        /// Returns the same list, analyzable tasks only, whatever parameterName is asked for.
        /// </summary>
        protected override object GetParameterDataSource(string parameterName)
        {
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                IList<Domain.PlanDeEjecucion.Tarea> tareasList = session.CreateCriteria(typeof(Domain.PlanDeEjecucion.Tarea))
                                                                        .Add(Restrictions.Eq("Tipo", JalreRex.Domain.TipoRenglon.Analizable))
                                                                        .List<Domain.PlanDeEjecucion.Tarea>();

                return tareasList;
            }
        }

        /// <summary>
        /// Only the two key parameters get Clave and Descripcion columns; any other name gets an
        /// empty list.
        /// </summary>
        protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
        {
            List<LookUpColumnInfo> items = new List<LookUpColumnInfo>();

            if (parameterName == "ClaveDesde" || parameterName == "ClaveHasta")
            {
                items.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
                items.Add(new LookUpColumnInfo("Descripcion", 0, "Descripcion"));
            }

            return items;
        }

        protected override LookUpEdit GetLookUpEdit(string displayMember, string valueMember, List<LookUpColumnInfo> columns)
        {
            LookUpEdit lookUpEdit = new LookUpEdit();

            lookUpEdit.Properties.DisplayMember = displayMember;
            // The value member is fixed to "Clave" whatever valueMember is passed in. The
            // parameter value is therefore the task key string that CargaDataSource compares
            // against.
            lookUpEdit.Properties.ValueMember = "Clave";
            columns.ForEach(column => lookUpEdit.Properties.Columns.Add(column));
            lookUpEdit.Properties.NullText = "<Seleccione un elemento>";
            // Null input is allowed, so a key can be left empty, which keeps that end of the range
            // open.
            lookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;

            return lookUpEdit;
        }

        protected override void VerificaCheck()
        {
            // Indexes 0 to 2 are taken as the print-all check box and the two key editors, and the
            // cast expects index 0 to be a CheckEdit. Checking print-all disables both key
            // editors.
            ListInfo[1].Editor.Enabled = !((ListInfo[0].Editor as CheckEdit).Checked);
            ListInfo[2].Editor.Enabled = !((ListInfo[0].Editor as CheckEdit).Checked);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The report's DataMember is "Tarea" and DetailReport reads "Movimiento" from the same
        /// bindingSource. ImprimirTodo starts as False, so the key range filter applies unless the
        /// user checks it.
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailReport = new DetailReportBand();
            this.Movimientos = new DetailBand();
            this.ImprimirTodo = new Parameter();
            this.ClaveDesde = new Parameter();
            this.ClaveHasta = new Parameter();
            ((ISupportInitialize)(this.bindingSource)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();

            this.bindingSource.DataSource = typeof(DatosReporteDocumentosBodega);

            this.PieDeReporte.HeightF = 21.875F;

            this.DetailReport.Bands.AddRange(new Band[] { this.Movimientos });
            this.DetailReport.DataMember = "Movimiento";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";

            this.Movimientos.HeightF = 19.79167F;
            this.Movimientos.Name = "Movimientos";

            this.ImprimirTodo.Description = "Imprimr todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";

            this.ClaveDesde.Description = "Clave desde";
            this.ClaveDesde.Name = "ClaveDesde";

            this.ClaveHasta.Description = "Clave hasta";
            this.ClaveHasta.Name = "ClaveHasta";

            this.Bands.AddRange(new Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport});
            this.Bookmark = "ReporteSalidasBodegaPorTarea";
            this.DataMember = "Tarea";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new Parameter[] {
            this.ImprimirTodo,
            this.ClaveDesde,
            this.ClaveHasta});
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
