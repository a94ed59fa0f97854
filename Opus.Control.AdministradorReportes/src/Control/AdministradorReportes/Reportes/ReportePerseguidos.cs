/*
 * Builds a warehouse report that lists stock-state records (EstadoDeBodega) and, under each one,
 * the warehouse movements recorded against it. PreparaReporte loads project data, fills the shared
 * DatosReportePerseguidos object with a filtered, priced list of records and binds it, so the main
 * report walks Perseguido while the nested DetailReport band reads Movimiento. As the report
 * reaches each main row, a row-changed handler reloads Movimiento from the database, so the detail
 * band shows only that row's movements. The ImprimirTodo, ClaveDesde and ClaveHasta parameters
 * choose between all records and an inclusive key range, and the overrides build the lookup
 * editors for the key parameters and disable them while ImprimirTodo is checked.
 */
namespace Opus.Control.AdministradorReportes.Reportes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using JalreRex.Commons.Services.Reporting.Custom;
    using NHibernate;
    using NHibernate.Criterion;
    using Opus.Control.AdministradorReportes.Datos;
    using Opus.Control.Aplicacion.Bodega;
    using Opus.Control.Domain.Bodega;
    using Opus.Control.Domain.Requisiciones;
    using Opus.Control.Commons;

    [DisplayName("Reporte perseguidos")]
    [ReportePublico]
    public class ReportePerseguidos : ReporteModulo2Base
    {
        #region DataMembers

        /// <summary>
        /// Shared holder behind bindingSource: Perseguido feeds the main rows and Movimiento feeds
        /// DetailReport, which keeps reading the same list while the row handler clears and refills
        /// it.
        /// </summary>
        private DatosReportePerseguidos datosReporte;
        /// <summary>
        /// Created in PreparaReporte rather than in the constructors, so CargaDataSource only works
        /// after PreparaReporte has set it.
        /// </summary>
        private MovimientosDeBodegaServices movimientosDeBodegaServices;

        #endregion DataMembers

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportePerseguidos()
        {
            this.datosReporte = new DatosReportePerseguidos();

            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportePerseguidos(IContainer container)
        {
            this.datosReporte = new DatosReportePerseguidos();

            container.Add(this);
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Properties

        #endregion Properties

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool PreparaReporte()
        {
            base.PreparaReporte();

            // Must be assigned before CargaDataSource runs, because every record's PrecioDeCompra
            // comes from this service.
            this.movimientosDeBodegaServices = new MovimientosDeBodegaServices(ProjectContext.ProjectDataContext);

            // Carga registros del proyecto actual

            this.CargaDatosProyecto(this.datosReporte);

            this.datosReporte.Perseguido = this.CargaDataSource();

            // Enlaza la información con los controles del reporte

            this.bindingSource.DataSource = this.datosReporte;

            // Pega el evento de cambio de datasource
            this.DataSourceRowChanged += this.Reporte_DataSourceRowChanged;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Reporte_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            // CurrentRow indexes Perseguido because the report's DataMember is "Perseguido", so it
            // matches the list assigned in PreparaReporte.
            int index = e.CurrentRow;

            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                EstadoDeBodega perseguido = this.datosReporte.Perseguido[index];
                // Selects the movements of the current record, joining EstadoDeBodega and its
                // Recurso into the same query so they are loaded before the session closes.
                var movimientos = session.CreateCriteria(typeof(MovimientoDeBodega))
                    .Add(Restrictions.Eq(nameof(MovimientoDeBodega.EstadoDeBodega), perseguido))
                    .SetFetchMode(nameof(MovimientoDeBodega.EstadoDeBodega), FetchMode.Join)
                    .SetFetchMode($"{nameof(MovimientoDeBodega.EstadoDeBodega)}.{nameof(EstadoDeBodega.Recurso)}", FetchMode.Join)
                    .List<MovimientoDeBodega>();

                // Without this clear, movements of earlier rows would keep printing under later
                // ones.
                this.datosReporte.Movimiento.Clear();
                
                movimientos.ToList<MovimientoDeBodega>().ForEach(c =>
                {
                    // Entries carry their amount in ImporteSalida and it is moved across: an entry
                    // with ImporteSalida 150 ends with ImporteEntrada 150 and ImporteSalida 0. The
                    // loaded entities themselves are changed.
                    if (c.TipoDeDocumento == TipoDeDocumentoBodega.Entrada)
                    {
                        c.ImporteEntrada = c.ImporteSalida;
                        c.ImporteSalida = 0;
                    }

                    this.datosReporte.Movimiento.Add(c);
                });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<EstadoDeBodega> CargaDataSource()
        {
            // The parameter defaults to "False", so unless the user checks it the key range filter
            // below is applied.
            bool imprimirTodo = Convert.ToBoolean(this.Parameters[nameof(this.ImprimirTodo)].Value);

            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var dataSource = this.GetDataSource();
                if (!imprimirTodo)
                {
                    var claveDesde = this.Parameters[nameof(this.ClaveDesde)]?.Value.ToString() ?? string.Empty;
                    var claveHasta = this.Parameters[nameof(this.ClaveHasta)]?.Value.ToString() ?? string.Empty;
                    // Keeps records whose RecursoClave lies between both bounds inclusive, using
                    // string.CompareTo: with "A100" and "A200", "A100", "A150" and "A200" stay. If
                    // the lower bound sorts after the upper one, no record is kept.
                    dataSource = dataSource.Where(r => r.RecursoClave.CompareTo(claveDesde) >= 0 && r.RecursoClave.CompareTo(claveHasta) <= 0).ToList();
                }

                dataSource.ForEach(p =>
                {
                    session.CreateCriteria(typeof(ComponenteRequisicion))
                           .Add(Restrictions.Eq(nameof(ComponenteRequisicion.Recurso), p.Recurso))
                           .List<ComponenteRequisicion>();

                    // PrecioDeCompra is set from the service's ObtenerCostoSalida, passing
                    // DateTime.MaxValue as the date argument and null as the last one.
                    p.PrecioDeCompra = this.movimientosDeBodegaServices.ObtenerCostoSalida(p, DateTime.MaxValue, null);
                });

                return dataSource;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<EstadoDeBodega> GetDataSource()
        {
            // encapsula el llamado al SessionProvider que tiene la base de datos 
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                // Loads every EstadoDeBodega with Recurso joined in the same query, then sorts by
                // Clave in memory. The join matters because the session is closed on return and
                // later code reads RecursoClave.
                List<EstadoDeBodega> estadoDeBodegaCriteria = session.CreateCriteria(typeof(EstadoDeBodega))
                                                                     .SetFetchMode(nameof(EstadoDeBodega.Recurso), FetchMode.Join)
                                                                     .List<EstadoDeBodega>()
                                                                     .OrderBy(pd => pd.Clave).ToList();
                return estadoDeBodegaCriteria;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object GetParameterDataSource(string parameterName)
        {
            // Both key parameters get the same full, sorted list whatever parameterName is.
            return this.GetDataSource();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
        {
            List<LookUpColumnInfo> columns = new List<LookUpColumnInfo>();
            // Only the two key parameters get columns; any other parameter receives an empty list.
            if (parameterName == nameof(this.ClaveDesde) || parameterName == nameof(this.ClaveHasta))
            {
                // The interpolated field names come out as "RecursoClave" and
                // "RecursoDescripcion", the flattened names the lookup binds to.
                columns.Add(new LookUpColumnInfo($"{nameof(EstadoDeBodega.Recurso)}{nameof(EstadoDeBodega.Recurso.Clave)}", 0, "Clave"));
                columns.Add(new LookUpColumnInfo($"{nameof(EstadoDeBodega.Recurso)}{nameof(EstadoDeBodega.Recurso.Descripcion)}", 0, "Descripcion"));
            }

            return columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override LookUpEdit GetLookUpEdit(string displayMember, string valueMember, List<LookUpColumnInfo> columns)
        {
            LookUpEdit lookUpEdit = new LookUpEdit();
            lookUpEdit.Properties.DisplayMember = displayMember;
            // The valueMember argument is not used; nameof yields "Clave", so the value stored in
            // the parameter is the selected record's Clave.
            lookUpEdit.Properties.ValueMember = nameof(EstadoDeBodega.Recurso.Clave);
            columns.ForEach(column => lookUpEdit.Properties.Columns.Add(column));
            lookUpEdit.Properties.NullText = "<Seleccione un elemento>";
            lookUpEdit.Properties.AllowNullInput = DefaultBoolean.True;

            return lookUpEdit;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void VerificaCheck()
        {
            // Entry 0 is cast to CheckEdit; entries 1 and 2 are disabled while it is checked and
            // enabled again when it is not. This follows the order ImprimirTodo, ClaveDesde,
            // ClaveHasta are added to Parameters.
            this.ListInfo[1].Editor.Enabled = !((CheckEdit)ListInfo[0].Editor).Checked;
            this.ListInfo[2].Editor.Enabled = !((CheckEdit)ListInfo[0].Editor).Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container only when called from Dispose, then lets the base
            // report release its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods

        #region Innerclasses

        #endregion Innerclasses

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Movimientos = new DevExpress.XtraReports.UI.DetailBand();
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveDesde = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveHasta = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DatosReportePerseguidos);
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
            // ReportePerseguidos
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport});
            this.DataMember = "Perseguido";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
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
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private IContainer components;
        /// <summary>
        /// Nested band bound to the Movimiento member of the same bindingSource, so it prints the
        /// list the row handler refills.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Movimientos;
        #endregion

        /// <summary>
        /// These parameters are looked up with Parameters[nameof(...)], which matches the Name
        /// strings set in InitializeComponent; renaming a field without updating its Name breaks
        /// those lookups.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter ClaveDesde;
        private DevExpress.XtraReports.Parameters.Parameter ClaveHasta;
    }
}
