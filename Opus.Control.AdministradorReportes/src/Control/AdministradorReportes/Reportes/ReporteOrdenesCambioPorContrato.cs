/*
 * Prints change orders grouped by contract, one report row per contract, with a detail band bound
 * to that contract's orders. `PreparaReporte` loads every change order, keeps those whose contract
 * passes the optional key filter, and sets them up as the row source. `GetContratos` also fills
 * `diccionario`, which maps each kept order to its contract. As each contract row is reached,
 * `Reporte_DataSourceRowChanged` reads `diccionario` and refills the shared `Orden` list that the
 * detail band shows. The contract-selection parameter gets a multiselect editor listing all
 * contracts that have orders.
 */
using Jalrerex.Container;
using JalreRex.Commons.Services.Reporting.Custom;
using NHibernate.Linq;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.AdministradorReportes.Servicios;
using Opus.Control.Domain.Contratos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;

namespace Opus.Control.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte de ordenes de cambio agrupadas por contrato
    /// </summary>
    [DisplayName("Reporte ordenes de cambio por contrato"), ReportePublico]
    public class ReporteOrdenesCambioPorContrato : ReporteModulo2Base
    {
        private DatosReporteOrdenesCambioPorContrato datosReporte = new DatosReporteOrdenesCambioPorContrato();
        /// <summary>
        /// Maps each change order to its contract. `GetContratos` rebuilds it on every call, and
        /// the row handler reads it, so the last `GetContratos` call decides which orders can
        /// print.
        /// </summary>
        Dictionary<OrdenDeCambio, Contrato> diccionario = new Dictionary<OrdenDeCambio, Contrato>();
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Ordenes;
        private DevExpress.XtraReports.Parameters.Parameter paramSalto;
        private DevExpress.XtraReports.Parameters.Parameter paramSelectContratos;


        /// <summary>
        /// Constructor del reporte
        /// </summary>
        public ReporteOrdenesCambioPorContrato()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor con contenedor
        /// </summary>
        /// <param name="container"></param>
        public ReporteOrdenesCambioPorContrato(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // Project data is loaded into the data object before the base preparation runs.
            CargaDatosProyecto(datosReporte);
            base.PreparaReporte();

            // The filtered call also rebuilds `diccionario`, replacing the unfiltered contents
            // left by the parameter editor's `GetContratos(false)` call.
            datosReporte.Contrato = GetContratos(true);

            bindingSource.DataSource = datosReporte;

            // Each time the current contract row changes, the detail band's order list is rebuilt
            // for that contract.
            DataSourceRowChanged += Reporte_DataSourceRowChanged;

            // `paramSalto` is declared as bool with a default of "False". When it is true, each
            // contract after the first starts on a new page.
            if ((bool)paramSalto.Value)
            {
                DetailReport.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            }

            return true;
        }

        /// <summary>
        /// Obtiene los contratos para mostrar en el reporte
        /// </summary>
        /// <returns></returns>
        private IList<Contrato> GetContratos( bool filtrar )
        {
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                string[] clavesFiltro = null;
                // The parameter holds contract keys separated by commas, for example "A1,B2",
                // which gives ["A1","B2"]. A null or empty value leaves `clavesFiltro` null, so no
                // filtering happens. Entries are compared as they are, without trimming.
                if (filtrar && Parameters["paramSelectContratos"] != null && !string.IsNullOrEmpty(Parameters["paramSelectContratos"].Value.ToString()))
                {
                    clavesFiltro = Parameters["paramSelectContratos"].Value.ToString().Split(',');
                }

                IList<OrdenDeCambio> ordenes = session.
                    CreateCriteria<OrdenDeCambio>().
                    List<OrdenDeCambio>();

                IList<Contrato> listaContratos = new List<Contrato>();

                diccionario.Clear();

                // An order without a contract is skipped and never reaches the report. Any other
                // order is kept when filtering is off, when no keys were given, or when its
                // contract key is in the list.
                foreach ( var orden in ordenes.ToList() )
                {
                    var contrato = orden.Contrato;
                    if ( contrato != null )
                    {
                        if( !filtrar || clavesFiltro == null || clavesFiltro.Contains(contrato.Clave.ToString()) ) 
                        {
                            // Several orders can share one contract. Matching by `Id` adds each
                            // contract only once, however many of its orders appear.
                            var src = listaContratos.FirstOrDefault(x => x.Id == contrato.Id);

                            if (src == null)
                            {
                                listaContratos.Add(contrato);
                            }

                            // Dictionary.Add throws on a repeated key; the dictionary is emptied
                            // at the start of each call, so every order is stored once.
                            diccionario.Add(orden, contrato);
                        }
                    }
                }
                // Sorting by `Clave` sets the order of the report rows. Row indexes in the row
                // handler refer to this sorted list.
                return listaContratos.OrderBy(c => c.Clave).ToList();
            }
        }

        /// <summary>
        /// Ordenes de cambio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Reporte_DataSourceRowChanged(object sender, DevExpress.XtraReports.UI.DataSourceRowEventArgs e)
        {
            // `CurrentRow` indexes the report's `Contrato` data member. That member is the same
            // list stored in `datosReporte.Contrato`.
            int fila = e.CurrentRow;

            Contrato contrato = datosReporte.Contrato[fila];

            // Orders are matched to the contract by `Id`, not by reference, so equal contracts
            // loaded as different objects still match.
            var ordenes = diccionario.Where(d => d.Value.Id == contrato.Id).Select(p => p.Key);

            // The bound `Orden` list is changed in place rather than replaced. Clearing it first
            // stops the previous contract's orders from carrying over to this row.
            datosReporte.Orden.Clear();
            ordenes.OrderBy(o => o.Clave).ToList().ForEach(p => datosReporte.Orden.Add(p));
        }

        /// <summary>
        /// Se implementa un evento del reporte para sobre escribir parametros
        /// </summary>
        /// <param name="e"></param>
        protected override void CustomOnParametersRequestBeforeShow(DevExpress.XtraReports.Parameters.ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);
            foreach (DevExpress.XtraReports.Parameters.ParameterInfo parameterInfo in e.ParametersInformation)
            {
                ListInfo.Add(parameterInfo);
                if (parameterInfo.Parameter.Name == "paramSelectContratos")
                {
                    GetControlParameterService parameterService = new GetControlParameterService();

                    // The unfiltered list lets the picker offer every contract that has orders,
                    // whatever is selected now. This call also rebuilds `diccionario` without the
                    // filter.
                    parameterInfo.Editor = parameterService.GetMultiselectLookUpEdit(parameterInfo.Parameter, GetContratos( false ), GetColumnsParameter());
                }
            }
        }

        /// <summary>
        /// Obtiene las columnas que se mostraran en multiselect por parametro
        /// </summary>
        /// <returns></returns>
        public DevExpress.XtraGrid.Columns.GridColumn[] GetColumnsParameter()
        {
            // Each `FieldName` must match a property name on `Contrato`, because the multiselect
            // lookup binds its columns by these names.
            List<DevExpress.XtraGrid.Columns.GridColumn> parameterInfo = new List<DevExpress.XtraGrid.Columns.GridColumn>()
            {
                new DevExpress.XtraGrid.Columns.GridColumn()
                {FieldName = "Clave", Caption = "Clave", Visible = true},

                new DevExpress.XtraGrid.Columns.GridColumn()
                {FieldName = "Descripcion", Caption = "Descripción", Visible = true},

                new DevExpress.XtraGrid.Columns.GridColumn()
                {FieldName = "RazonSocialContratista", Caption = "Contratista", Visible = true}

            };

            return parameterInfo.ToArray();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the `components` container is disposed here. The base report handles its own
            // resources in `base.Dispose`.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Inicializa los componentes del reporte
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Ordenes = new DevExpress.XtraReports.UI.DetailBand();
            this.paramSalto = new DevExpress.XtraReports.Parameters.Parameter();
            this.paramSelectContratos = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteOrdenesCambioPorContrato);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Ordenes});
            this.DetailReport.DataMember = "Orden";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Dpi = 254F;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // Ordenes
            // 
            this.Ordenes.Dpi = 254F;
            this.Ordenes.HeightF = 50.27084F;
            this.Ordenes.HierarchyPrintOptions.Indent = 50.8F;
            this.Ordenes.Name = "Ordenes";
            // 
            // paramSalto
            // 
            this.paramSalto.Description = "Separar por contrato";
            this.paramSalto.Name = "paramSalto";
            this.paramSalto.Type = typeof(bool);
            this.paramSalto.ValueInfo = "False";
            // 
            // paramSelectContratos
            // 
            this.paramSelectContratos.Description = "Seleccionar contratos:";
            this.paramSelectContratos.Name = "paramSelectContratos";
            // 
            // ReporteOrdenesCambioPorContrato
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina, 
            this.DetailReport});
            this.DataMember = "Contrato";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 64, 61);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.paramSalto,
            this.paramSelectContratos});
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
