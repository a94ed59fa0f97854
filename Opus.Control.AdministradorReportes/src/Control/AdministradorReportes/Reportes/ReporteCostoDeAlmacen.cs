/*
 * Builds a warehouse cost report whose top-level rows are the Material list and whose detail band
 * shows the Movimiento list. PreparaReporte fills Material with bodega states that have at least
 * one movement, narrowed to the ClaveDesde–ClaveHasta range unless ImprimirTodo is checked. As
 * each material row is printed, the row-changed handler refills Movimiento for that state. Three
 * calculated fields give the state's entry total, exit total and final balance. All of them get
 * their rows from DameCostosMovimientosDeDocumentoDeBodega, which computes a running balance by
 * document date and caches it per state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Control.AdministradorReportes.Datos;
using System.Linq;
using JalreRex.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NHibernate;
using NHibernate.Linq;
using Opus.Control.Domain;
using Opus.Control.Domain.Bodega;
using NHibernate.Criterion;
using System.Data;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Reporte costo de almacen")]
    public partial class ReporteCostoDeAlmacen : ReporteModulo2Base
    {
        /// <summary>
        /// Bound to bindingSource; Material holds the main rows and Movimiento holds only the
        /// detail rows for the material currently being printed.
        /// </summary>
        private DatosReporteCostoDeAlmacen datosReporte = new DatosReporteCostoDeAlmacen();
        /// <summary>
        /// Cache of computed movement rows per state. It is never cleared, so each state's rows are
        /// built once for the life of this report instance.
        /// </summary>
        private Dictionary<EstadoDeBodega, List<CostoDeAlmacen>> movimientosPorDocumentoDeBodega = new Dictionary<EstadoDeBodega, List<CostoDeAlmacen>>();

        public ReporteCostoDeAlmacen()
        {
            InitializeComponent();
        }

        public ReporteCostoDeAlmacen(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // Project data and the base preparation run before parameters are read and Material is
            // filled.
            CargaDatosProyecto(datosReporte);
            base.PreparaReporte();
            bool imprimirTodo = Convert.ToBoolean(Parameters["ImprimirTodo"].Value);
            datosReporte.Material = CargaDataSource(imprimirTodo);

            // Binding happens only after Material is loaded, so the report sees the filtered list.
            bindingSource.DataSource = datosReporte;

            DataSourceRowChanged += Reporte_DataSourceRowChanged;

            return true;
        }

        private void Reporte_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            // CurrentRow indexes the Material list, because the report's DataMember is Material.
            int currentRow = e.CurrentRow;
            using (ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                EstadoDeBodega estadoBodega = datosReporte.Material[currentRow];

                // Cleared first so the detail band never shows movements left over from the
                // previous material.
                datosReporte.Movimiento.Clear();
                DameCostosMovimientosDeDocumentoDeBodega(estadoBodega).ForEach(m => datosReporte.Movimiento.Add(m));

            }
        }

        /// <summary>
        /// Loads every state with its Recurso fetched eagerly, keeps only those with movements
        /// sorted by Clave, then applies the key range unless imprimirTodo is true.
        /// </summary>
        private IList<EstadoDeBodega> CargaDataSource(bool imprimirTodo)
        {
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var dataSource = session.CreateCriteria(typeof(EstadoDeBodega))
                    .SetFetchMode("Recurso", FetchMode.Eager)
                    .List<EstadoDeBodega>();

                // A null or empty result is returned as is, which skips the per-state movement
                // queries.
                if (dataSource is null || !dataSource.Any())
                    return dataSource;

                // Runs one existence query per state in this session and drops states with no
                // MovimientoDeBodega.
                dataSource = dataSource.OrderBy(p => p.Clave)
                    .Where(p => session.Query<MovimientoDeBodega>().Where(m => m.EstadoDeBodega == p).Any())
                    .ToList();

                if (imprimirTodo) return dataSource;

                var claveDesde = Parameters["ClaveDesde"] != null ? Convert.ToString(Parameters["ClaveDesde"].Value) : string.Empty;
                var claveHasta = Parameters["ClaveHasta"] != null ? Convert.ToString(Parameters["ClaveHasta"].Value) : string.Empty;
                // Ordinal-culture string comparison on RecursoClave, inclusive at both ends. A
                // missing or blank parameter leaves that end of the range open.
                return dataSource.Where(r => (string.IsNullOrEmpty(claveDesde) || r.RecursoClave.CompareTo(claveDesde) >= 0) && (string.IsNullOrEmpty(claveHasta) || r.RecursoClave.CompareTo(claveHasta) <= 0)).ToList();
            }
        }

        /// <summary>
        /// Runs the same unfiltered query as CargaDataSource to feed the parameter lookups, so
        /// those lookups also list states that have no movements.
        /// </summary>
        protected override object GetParameterDataSource(string parameterName)
        {
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var dataSource = session.CreateCriteria(typeof(EstadoDeBodega))
                                .SetFetchMode("Recurso", FetchMode.Eager)
                                .List<EstadoDeBodega>();
                return dataSource;
            }
        }

        protected override LookUpEdit GetLookUpEdit(string displayMember, string valueMember, List<LookUpColumnInfo> columns)
        {
            // The stored parameter value is always the item's Clave property, whatever valueMember
            // is passed.
            var lookUpEdit = new LookUpEdit
            {
                Properties =
                {
                    DisplayMember = displayMember,
                    ValueMember = "Clave"
                }
            };
            columns.ForEach(column => lookUpEdit.Properties.Columns.Add(column));
            lookUpEdit.Properties.NullText = "<Seleccione un elemento>";
            // Null input lets the user clear an end of the range, which CargaDataSource then
            // treats as open.
            lookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            return lookUpEdit;
        }

        /// <summary>
        /// Both range parameters show key and description columns; any other parameter name gets an
        /// empty column list.
        /// </summary>
        protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
        {
            var listaDeParametros = new List<LookUpColumnInfo>();
            switch (parameterName)
            {
                case "ClaveDesde":
                case "ClaveHasta":
                    listaDeParametros.Add(new LookUpColumnInfo("RecursoClave", 0, "Clave"));
                    listaDeParametros.Add(new LookUpColumnInfo("RecursoDescripcion", 0, "Descripcion"));
                    break;
            }
            return listaDeParametros;
        }

        protected override void VerificaCheck()
        {
            // Relies on ListInfo order: index 0 is the ImprimirTodo checkbox and indexes 1 and 2
            // are the range editors, which are disabled while it is checked.
            ListInfo[1].Editor.Enabled = !(ListInfo[0].Editor as CheckEdit).Checked;
            ListInfo[2].Editor.Enabled = !(ListInfo[0].Editor as CheckEdit).Checked;
        }

        protected override void OnAfterPrint(EventArgs e)
        {
            base.OnAfterPrint(e);
            // Landscape is set again after printing, so the page setting is still landscape for
            // later output.
            PrintingSystem.PageSettings.Landscape = true;
        }

        private void ImporteEntradas_GetValue(object sender, GetValueEventArgs e)
        {
            // Uses the cached movement list, so the sum does not query again after the first field
            // for that state.
            var estadoBodega = (EstadoDeBodega)e.Row;
            var movimientos = DameCostosMovimientosDeDocumentoDeBodega(estadoBodega);
            // Adds ImporteTotal for entries only; exits count as zero.
            e.Value = movimientos.Sum(m => m.Movimiento.TipoDeDocumento == TipoDeDocumentoBodega.Entrada ? m.Movimiento.ImporteTotal : decimal.Zero);
        }

        private void ImporteSalidas_GetValue(object sender, GetValueEventArgs e)
        {
            var estadoBodega = (EstadoDeBodega)e.Row;
            var movimientos = DameCostosMovimientosDeDocumentoDeBodega(estadoBodega);
            // Adds ImporteTotal for exits only, as a positive amount.
            e.Value = movimientos.Sum(m => m.Movimiento.TipoDeDocumento == TipoDeDocumentoBodega.Salida ? m.Movimiento.ImporteTotal : decimal.Zero);
        }

        private void ImporteSaldoExistencias_GetValue(object sender, GetValueEventArgs e)
        {
            var estadoBodega = (EstadoDeBodega)e.Row;
            var movimientos = DameCostosMovimientosDeDocumentoDeBodega(estadoBodega);
            // With no movements, e.Value is left unset.
            if (movimientos.Count > 0)
            {
                // The last row holds the final running balance, because rows are in date order.
                e.Value = movimientos.Last().SaldoImporte;
            }            
        }

        /// <summary>
        /// Example: an entry of 10 units costing 100 and then an exit of 4 units costing 40 give
        /// balances of 10/100/10 and then 6/60/10 for quantity, amount and unit price.
        /// </summary>
        private List<CostoDeAlmacen> DameCostosMovimientosDeDocumentoDeBodega(EstadoDeBodega estadoBodega)
        {
            if (movimientosPorDocumentoDeBodega.ContainsKey(estadoBodega))
            {
                return movimientosPorDocumentoDeBodega[estadoBodega];
            }
            var movimientos = new List<CostoDeAlmacen>();

            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var documentos = session.Query<MovimientoDeBodega>()
                .Where(m => m.EstadoDeBodega == estadoBodega)
                    .OrderBy(m => ((DocumentoDeBodega)m.EntidadPadre).Fecha).ToList();

                decimal cantidad = 0, importe = 0;
                documentos.ToList().ForEach(m => {
                    var costoMov = new CostoDeAlmacen { Movimiento = m };
                    costoMov.FechaDeDocumento = ((DocumentoDeBodega)m.EntidadPadre).Fecha;
                    costoMov.Tipo = m.TipoDeDocumento == TipoDeDocumentoBodega.Entrada ? "Entrada" : "Salida";
                    if (m.TipoDeDocumento == TipoDeDocumentoBodega.Entrada)
                    {
                        cantidad += m.Cantidad;
                        importe += m.ImporteTotal;
                    }
                    else
                    {
                        cantidad -= m.Cantidad;
                        importe -= m.ImporteTotal;
                    }
                    costoMov.SaldoCantidad = cantidad;
                    costoMov.SaldoImporte = importe;
                    // A zero quantity balance gives a unit price of zero instead of dividing by
                    // zero.
                    costoMov.SaldoPrecio = cantidad == 0.0m ? 0.0m : importe / cantidad;
                    movimientos.Add(costoMov);
                });

                movimientosPorDocumentoDeBodega[estadoBodega] = movimientos;
                return movimientos;
            }
        }
    }
}
