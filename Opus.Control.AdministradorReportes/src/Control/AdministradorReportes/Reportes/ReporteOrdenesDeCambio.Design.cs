/*
 * Builds a report of change orders, each followed by a nested band that lists that order's
 * components sorted by Clave. PreparaReporte loads the project data and fills datosReporte.Orden
 * with orders, filtered by the comma-separated Clave list in paramSelectOrdenes. It then binds
 * datosReporte and hooks a row-changed handler, which refills datosReporte.Tarea for the order
 * being printed using a new NHibernate session. Before the parameter dialog shows, the editor of
 * paramSelectOrdenes is replaced with a multiselect grid popup over every order. When paramSalto
 * is true, a page break is inserted before each nested-band entry except the first.
 */
namespace Opus.Control.AdministradorReportes.Reportes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Forms;
    using NHibernate;
    using NHibernate.Criterion;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Parameters;
    using Opus.Control.AdministradorReportes.Datos;
    using Opus.Control.Domain.Contratos;
    using Jalrerex.Commons.BusinessServices;
    using JalreRex.Commons;
    using JalreRex.Commons.Services.Reporting;
    using JalreRex.Gui;
    using DevExpress.XtraGrid.Columns;
    using Opus.Control.AdministradorReportes.Servicios;
    using JalreRex.Domain;

    [DisplayName("Reporte ordenes de cambio")]
    [JalreRex.Commons.Services.Reporting.Custom.ReportePublico()]
    public class ReporteOrdenesDeCambio : ReporteModulo2Base
    {
        /// <summary>
        /// Shared by the main band and the nested band: Orden feeds the report's "Orden" data
        /// member and stays fixed, while Tarea holds only the current order's components.
        /// </summary>
        private DatosReporteOrdenesDeCambio datosReporte;

        #region constructores
        
        public ReporteOrdenesDeCambio()
        {
            this.datosReporte = new DatosReporteOrdenesDeCambio();
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Registers the report with the container before building its bands.
        /// </summary>
        public ReporteOrdenesDeCambio(System.ComponentModel.IContainer container)
        {
            this.datosReporte = new DatosReporteOrdenesDeCambio();
            container.Add(this);
            this.InitializeComponent();
        }
        #endregion

        #region Métodos Generados

        public override bool PreparaReporte()
        {
            // Project data is loaded before the base preparation runs, and the orders are loaded
            // after it.
            CargaDatosProyecto(this.datosReporte);
            base.PreparaReporte();

            // Passing true applies the paramSelectOrdenes filter, so only the chosen orders are
            // printed.
            this.datosReporte.Orden = this.CargaDataSource(true);
            this.bindingSource.DataSource = this.datosReporte;
            DataSourceRowChanged += Reporte_DataSourceRowChanged;
            // paramSalto is declared as bool with a default of "False", so the cast holds unless
            // the value is set to another type.
            if (((bool)paramSalto.Value))
                DetailReport.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            return true;
        }

        /// <summary>
        /// e.CurrentRow indexes the same Orden list that the report is bound to, so row positions
        /// line up with the printed order.
        /// </summary>
        private void Reporte_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            int currentRow = e.CurrentRow;

            using (ISession session = this.ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var orden = this.datosReporte.Orden[currentRow];
                // Loads the components whose EntidadPadre is the current order; an order with none
                // leaves Tarea empty.
                var tareas = session.CreateCriteria(typeof(ComponenteOrdenDeCambio))
                                                     .Add(Restrictions.Eq("EntidadPadre",orden))
                                                     .List<ComponenteOrdenDeCambio>();

                // Without this clear, components from earlier orders would pile up under each
                // later order.
                this.datosReporte.Tarea.Clear();

                tareas.OrderBy(o => o.Clave).ToList().ForEach(c => {
                    this.datosReporte.Tarea.Add(c);
                });
            }
        }

        /// <summary>
        /// With filtrar false, every order is returned. With true, a value such as "A,C" becomes
        /// Clave IN ("A","C"), while a missing or empty parameter adds no restriction. The result
        /// is sorted by Clave in memory after the session closes.
        /// </summary>
        private IList<OrdenDeCambio> CargaDataSource(bool filtrar)
        {
            IList<OrdenDeCambio> source;
            using (ISession session = this.ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria<OrdenDeCambio>();

                if (filtrar)
                {
                    // A missing paramSelectOrdenes parameter gives an empty string here, which
                    // means no filter.
                    string qw = base.Parameters["paramSelectOrdenes"] != null ? Parameters["paramSelectOrdenes"].Value.ToString() : string.Empty;

                    if (!string.IsNullOrEmpty(qw))
                        criteria.Add(Restrictions.In("Clave", qw.Split(',')));
                }

                source = criteria.List<OrdenDeCambio>();
            }
            return source.OrderBy(t => t.Clave).ToList();
        }

        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);

            // Every parameter is recorded in ListInfo; only paramSelectOrdenes gets a new editor.
            foreach (var item in e.ParametersInformation)
            {
                ListInfo.Add(item);

                if (item.Parameter.Name == "paramSelectOrdenes")
                {
                    GetControlParameterService getControlParameterService = new GetControlParameterService();
                    // The lookup shows all orders unfiltered, so earlier choices never narrow the
                    // list of options.
                    item.Editor = getControlParameterService.GetMultiselectLookUpEdit(item.Parameter, CargaDataSource(false), GetColumnsParameter());
                }
            }
        }

        /// <summary>
        /// Clave must stay the first column, because the selection service reads Columns[0] as the
        /// value to join and match, and CargaDataSource filters on that value.
        /// </summary>
        public GridColumn[] GetColumnsParameter()
        {
            return new List<GridColumn>
            {
                new GridColumn { FieldName="Clave", Caption="Clave", Visible=true},
                new GridColumn { FieldName="Descripcion", Caption="Descripción", Visible=true},
                new GridColumn { FieldName="Contrato.Clave",Caption="Contrato", Visible=true}
            }.ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Diseño
        private DevExpress.XtraReports.Parameters.Parameter paramSalto;
        private DevExpress.XtraReports.Parameters.Parameter paramSelectOrdenes;
        private DevExpress.XtraReports.UI.DetailBand Tareas;
        private System.ComponentModel.IContainer components;
        DevExpress.XtraReports.UI.DetailReportBand DetailReport;

        /// <summary>
        /// The nested band binds to the "Tarea" member of bindingSource, and the report binds to
        /// "Orden", which ties both bands to datosReporte.
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Tareas = new DevExpress.XtraReports.UI.DetailBand();
            this.paramSalto = new DevExpress.XtraReports.Parameters.Parameter();
            this.paramSelectOrdenes = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteOrdenesDeCambio);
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
            this.DetailReport.Dpi = 254F;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // Tareas
            // 
            this.Tareas.Dpi = 254F;
            this.Tareas.HeightF = 50.27084F;
            this.Tareas.HierarchyPrintOptions.Indent = 50.8F;
            this.Tareas.Name = "Tareas";
            // 
            // paramSalto
            // 
            this.paramSalto.Description = "Separar por contrato";
            this.paramSalto.Name = "paramSalto";
            this.paramSalto.Type = typeof(bool);
            this.paramSalto.ValueInfo = "False";
            // 
            // paramSelectOrdenes
            // 
            this.paramSelectOrdenes.Description = "Seleccionar ordenes:";
            this.paramSelectOrdenes.Name = "paramSelectOrdenes";
            // 
            // ReporteOrdenesDeCambio
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport});
            this.DataMember = "Orden";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 64, 61);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.paramSalto,
            this.paramSelectOrdenes});
            this.Version = "21.2";
            this.Controls.SetChildIndex(this.DetailReport, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
    
}
