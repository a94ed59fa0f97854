/*
 * Builds two DevExpress master-detail reports from NHibernate queries: work orders with their
 * tasks, and warehouse documents with their movements. In each report, PreparaReporte loads the
 * master list from the parameter values into a data holder and binds that holder to bindingSource.
 * The report's DataMember points at the master list, and a DetailReportBand points at the child
 * list. Whenever the current master row changes, a handler queries the children whose EntidadPadre
 * is that row's entity and refills the shared child collection, so the detail band shows only that
 * row's children. While ImprimirTodo is set, the date filter is skipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using System.Collections;
using DevExpress.XtraEditors;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.AdministradorReportes;
using Jalrerex.Container;
using Opus.Control.Aplicacion.Services;
using DevExpress.XtraReports.Parameters;
using DevExpress.Data.Filtering.Helpers;
using Opus.Control.Domain.OrdenesDeTrabajo;
using NHibernate;
using NHibernate.Criterion;
using DevExpress.XtraEditors.Controls;
using Opus.Control.Domain.Bodega;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName ("Reporte orden de trabajo")]     
    public class ReporteOrdenDeTrabajo : ReporteModulo2Base
    {
        /// <summary>
        /// Holds the master list Orden and the child collection Tarea that the bands bind to, and
        /// is also passed to CargaDatosProyecto.
        /// </summary>
        private DatosReporteOrdenDeTrabajo datosReporte;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Tareas;
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter FechaDesde;
        private DevExpress.XtraReports.Parameters.Parameter FechaHasta;

        public ReporteOrdenDeTrabajo()
        {
            InitializeComponent();

            datosReporte = new DatosReporteOrdenDeTrabajo();
        }

        /// <summary>
        /// Registers the report in the given container before the bands and parameters are built.
        /// </summary>
        public ReporteOrdenDeTrabajo(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            datosReporte = new DatosReporteOrdenDeTrabajo();
        }

        public override bool PreparaReporte()
        {
            // Runs the base preparation first, then fills the holder before it is bound, so the
            // bands read loaded lists instead of the design-time type set in InitializeComponent.
            base.PreparaReporte();
            CargaDatosProyecto(datosReporte);
            datosReporte.Orden = CargaDataSource();
            bindingSource.DataSource = datosReporte;

            // Subscribes the child-refresh handler; without it the Tarea band would keep whatever
            // the collection last held.
            this.DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.Reporte_DataSourceRowChanged);

            return true;
        }

        /// <summary>
        /// Refreshes Tarea for the master row being printed. The index e.CurrentRow reads from
        /// datosReporte.Orden, so it relies on that list being the report's data source.
        /// </summary>
        private void Reporte_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {

            int numeroDeFila = e.CurrentRow;

            // A short-lived session is opened per row and closed after the query.
            using (ISession sesionActual = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                OrdenDeTrabajo orden = datosReporte.Orden[numeroDeFila];

                // Selects tasks whose EntidadPadre is the current order, which yields exactly the
                // children of that master row.
                IList<ComponenteTareaOrdenDeTrabajo> tareas = sesionActual.CreateCriteria(typeof(ComponenteTareaOrdenDeTrabajo))
                                                                .Add(Restrictions.Eq("EntidadPadre", orden))
                                   .List<ComponenteTareaOrdenDeTrabajo>();

                // Por si acaso se ejecuta mas de una vez el reporte en la sesion actual
                datosReporte.Tarea.Clear();

                // Items are added into the existing Tarea collection rather than replacing it, so
                // the binding keeps the same object.
                tareas.ToList().ForEach(c => datosReporte.Tarea.Add(c));
            }

        }
        /// <summary>
        /// Returns every OrdenDeTrabajo when ImprimirTodo is true; otherwise returns those whose
        /// FechaInicio falls in the chosen range. For example, a FechaHasta of day D becomes an
        /// exclusive limit of D+1 at 00:00, so an order starting at 18:30 on D is included.
        /// </summary>
        private IList<OrdenDeTrabajo> CargaDataSource()
        {
            IList<OrdenDeTrabajo> ordenes;

            bool imprimirTodo = Convert.ToBoolean(Parameters["ImprimirTodo"].Value);

            using (ISession sesionActual = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                ICriteria criteria = sesionActual.CreateCriteria<OrdenDeTrabajo>();

                if (!imprimirTodo)
                {

                    // The null checks test whether the parameter exists, not whether it holds a
                    // value; a missing parameter falls back to today.
                    DateTime FechaDesde = Parameters["FechaDesde"] != null ? Convert.ToDateTime(Parameters["FechaDesde"].Value) : DateTime.Today;
                    DateTime FechaHasta = Parameters["FechaHasta"] != null ? Convert.ToDateTime(Parameters["FechaHasta"].Value) : DateTime.Today;
                    // Both bounds are inclusive on FechaInicio; the end bound covers the whole
                    // day, including later times on that day.
                    criteria.Add(Restrictions.And(Restrictions.Ge("FechaInicio", FechaDesde), Restrictions.Lt("FechaInicio", FechaHasta.Date.AddDays(1))));
                }
                ordenes = criteria.List<OrdenDeTrabajo>();
            }
            return ordenes;
        }

        /// <summary>
        /// Index 0 is read as a CheckEdit; while it is checked, the editors at 1 and 2 are
        /// disabled. These positions follow the order ImprimirTodo, FechaDesde, FechaHasta in which
        /// the parameters are added.
        /// </summary>
        protected override void VerificaCheck()
        {
            ListInfo[1].Editor.Enabled = !((ListInfo[0].Editor as CheckEdit).Checked);
            ListInfo[2].Editor.Enabled = !((ListInfo[0].Editor as CheckEdit).Checked);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the detail band on DataMember "Tarea", the master on "Orden", and three
        /// parameters with ImprimirTodo defaulting to False.
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Tareas = new DevExpress.XtraReports.UI.DetailBand();
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaDesde = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaHasta = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DatosReporteOrdenDeTrabajo);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Tareas});
            this.DetailReport.DataMember = "Tarea";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // Tareas
            // 
            this.Tareas.HeightF = 19.79167F;
            this.Tareas.Name = "Tareas";
            // 
            // ImprimirTodo
            // 
            this.ImprimirTodo.Description = "Imprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";
            // 
            // FechaDesde
            // 
            this.FechaDesde.Description = "Fecha desde";
            this.FechaDesde.Name = "FechaDesde";
            this.FechaDesde.Type = typeof(System.DateTime);
            // 
            // FechaHasta
            // 
            this.FechaHasta.Description = "Fecha hasta";
            this.FechaHasta.Name = "FechaHasta";
            this.FechaHasta.Type = typeof(System.DateTime);
            // 
            // ReporteOrdenDeTrabajo
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport});
            this.DataMember = "Orden";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirTodo,
            this.FechaDesde,
            this.FechaHasta});
            this.Version = "13.2";
            this.Controls.SetChildIndex(this.DetailReport, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

    } // endclass

        /// <summary>
        /// Uses the same master-detail flow with DocumentoDeBodega as master and MovimientoDeBodega
        /// as detail, plus a TipoDeDocumento parameter that limits the documents to a single type.
        /// </summary>
        [ReportePublico]
        [DisplayName("Reporte entradas de bodega")]
        public class ReporteMovimientosBodega : ReporteModulo2Base
        {
        private DatosReporteDocumentosBodega datosReporte;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Movimientos;
        private DevExpress.XtraReports.Parameters.Parameter TipoDeDocumento;
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter FechaDesde;
        private DevExpress.XtraReports.Parameters.Parameter FechaHasta;

        public ReporteMovimientosBodega()
        {
            InitializeComponent();

            datosReporte = new DatosReporteDocumentosBodega();
        }//end constructor

        public ReporteMovimientosBodega(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            datosReporte = new DatosReporteDocumentosBodega();
        }//end constructor


        public override bool PreparaReporte()
        {
            base.PreparaReporte();

            CargaDatosProyecto(datosReporte);
            datosReporte.Documento = CargaDataSource();
            bindingSource.DataSource = datosReporte;

            this.DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.Reporte_DataSourceRowChanged);

            return true;
        }//end method:PreparaReporte

        /// <summary>
        /// Returns early when CargaDataSource produced null or no documents, which happens when no
        /// document type is chosen.
        /// </summary>
        private void Reporte_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            if (datosReporte.Documento == null || datosReporte.Documento.Count == 0)
            {
                return;
            }

            int numeroDeFila = e.CurrentRow;

            using (ISession sesionActual = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                DocumentoDeBodega documento = datosReporte.Documento[numeroDeFila];

                // Eagerly fetches EstadoDeBodega and its Recurso so the bands can read them after
                // this session is closed by the using block.
                IList<MovimientoDeBodega> movimientoLista = sesionActual.CreateCriteria(typeof(MovimientoDeBodega))
                                                                .Add(Restrictions.Eq("EntidadPadre", documento))
                                                                .SetFetchMode("EstadoDeBodega", FetchMode.Eager)
                                                                .SetFetchMode("EstadoDeBodega.Recurso", FetchMode.Eager)
                                                                .List<MovimientoDeBodega>();
                
            

                // Por si acaso se ejecuta mas de una vez el reporte en la sesion actual
                datosReporte.Movimiento.Clear();

                movimientoLista.ToList().ForEach(c => datosReporte.Movimiento.Add(c));
            }
        }//end method: Reporte_DataSourceRowChanged

        /// <summary>
        /// Ignores parameterName, so every lookup parameter gets the same single "Tipo" column.
        /// </summary>
        protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
        {
            return new List<LookUpColumnInfo> { new LookUpColumnInfo("Tipo", 0, "Tipo")  };
        }//end method: GetParameterList

        /// <summary>
        /// Supplies the two document types as the lookup choices, regardless of the parameter name.
        /// </summary>
        protected override object GetParameterDataSource(string parameterName)
        {
            return new List<TipoDeDocumentoBodega> { TipoDeDocumentoBodega.EntradaDeBodega, TipoDeDocumentoBodega.SalidaDeBodega };
        }//end method: GetParameterDataSource

        /// <summary>
        /// Returns null when the type parameter is missing or empty, which leaves Documento null
        /// for the row handler's guard. Otherwise the type filter is always applied, and the date
        /// filter is applied only when ImprimirTodo is false.
        /// </summary>
        private IList<DocumentoDeBodega> CargaDataSource()
        {
            IList<DocumentoDeBodega> lista;

            bool imprimirTodo = Convert.ToBoolean(Parameters["ImprimirTodo"].Value);

            using (ISession sesionActual = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {

                string strDoc = Parameters["TipoDeDocumento"] != null ? Parameters["TipoDeDocumento"].Value.ToString() : string.Empty ;

                if (string.IsNullOrEmpty(strDoc))
                {
                    return null;
                }
                TipoDeDocumentoBodega doc;
                // Only the exact text "Entradas" selects EntradaDeBodega; any other non-empty
                // text, such as "Salidas", selects SalidaDeBodega.
                if (strDoc == "Entradas")
                {
                    doc = TipoDeDocumentoBodega.EntradaDeBodega;
                }
                else
                {
                    doc = TipoDeDocumentoBodega.SalidaDeBodega;
                };
                  ICriteria criteria = sesionActual.CreateCriteria<DocumentoDeBodega>().Add(Restrictions.Eq("TipoDeDocumento", doc));
                 
                if (!imprimirTodo)
                {

                    DateTime FechaDesde = Parameters["FechaDesde"] != null ? Convert.ToDateTime(Parameters["FechaDesde"].Value) : DateTime.Today;
                    DateTime FechaHasta = Parameters["FechaHasta"] != null ? Convert.ToDateTime(Parameters["FechaHasta"].Value) : DateTime.Today;
                    // Both bounds are inclusive on Fecha; the end bound covers the whole day. A
                    // missing bound falls back to today.
                    criteria.Add(Restrictions.And(Restrictions.Ge("Fecha", FechaDesde), Restrictions.Lt("Fecha", FechaHasta.Date.AddDays(1))));
                }
                lista = criteria.List<DocumentoDeBodega>();
            }
            return lista;
        }//end method: CargaDataSource

        /// <summary>
        /// Indices are shifted by one compared with the work-order report, because TipoDeDocumento
        /// is added first; the CheckEdit at 1 disables the date editors at 2 and 3.
        /// </summary>
        protected override void VerificaCheck()
        {
            ListInfo[2].Editor.Enabled = !((ListInfo[1].Editor as CheckEdit).Checked);
            ListInfo[3].Editor.Enabled = !((ListInfo[1].Editor as CheckEdit).Checked);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }//end method: Dispose

        /// <summary>
        /// Adds TipoDeDocumento ahead of ImprimirTodo and the dates, and gives it no Type, so its
        /// values come from the lookup methods above.
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Movimientos = new DevExpress.XtraReports.UI.DetailBand();
            this.TipoDeDocumento = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaDesde = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaHasta = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DatosReporteDocumentosBodega);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Movimientos});
            this.DetailReport.DataMember = "Movimiento";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // Movimientos
            // 
            this.Movimientos.HeightF = 19.79167F;
            this.Movimientos.Name = "Movimientos";
            // 
            // TipoDeDocumento
            // 
            this.TipoDeDocumento.Description = "Tipo";
            this.TipoDeDocumento.Name = "TipoDeDocumento";
            // 
            // ImprimirTodo
            // 
            this.ImprimirTodo.Description = "Imprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "False";
            // 
            // FechaDesde
            // 
            this.FechaDesde.Description = "Fecha desde";
            this.FechaDesde.Name = "FechaDesde";
            this.FechaDesde.Type = typeof(System.DateTime);
            // 
            // FechaHasta
            // 
            this.FechaHasta.Description = "Fecha hasta";
            this.FechaHasta.Name = "FechaHasta";
            this.FechaHasta.Type = typeof(System.DateTime);
            // 
            // ReporteMovimientosBodega
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport});
            this.DataMember = "Documento";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.TipoDeDocumento,
            this.ImprimirTodo,
            this.FechaDesde,
            this.FechaHasta});
            this.Version = "13.2";
            this.Controls.SetChildIndex(this.DetailReport, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }//end method: InitializeComponent

    } // endclass
}
