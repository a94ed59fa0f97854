/*
 * Builds a report of contractors or suppliers for the current project from NHibernate Contratista
 * rows. PreparaReporte fills the one datosReporte object: first with project header data, then
 * with the rows chosen by CargaDataSource, and last it hands that object to bindingSource.
 * CargaDataSource reads the type, ImprimirTodo and code-range parameters and turns them into one
 * criteria query. That query runs inside a short-lived session. The lookup overrides give the two
 * code bounds a list of every Contratista keyed by Clave, and VerificaCheck turns those editors on
 * or off from the ImprimirTodo checkbox.
 */
namespace Opus.Control.AdministradorReportes.Reportes {
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using DevExpress.XtraEditors;
    using DevExpress.XtraReports.UI;
    using Opus.Control.Domain.Contratos;
    using JalreRex.Commons.Services.Reporting.Custom;
    using NHibernate;
    using NHibernate.Criterion;
    using Control.Domain;    
    using Control.Domain.Contratistas;
    using Opus.Control.AdministradorReportes.Datos;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    [DisplayName("Reporte entradas de bodega")]
    [ReportePublico]
    public class ReporteContratistaProveedor: ReporteModulo2Base {
        /// <summary>
        /// Each constructor creates this object once, and every PreparaReporte call reuses it, so a
        /// later run overwrites its Contratista list rather than building a new object.
        /// </summary>
        private Opus.Control.AdministradorReportes.Datos.DatosReporteContratistaProveedor datosReporte;

        public ReporteContratistaProveedor() {
            this.datosReporte = new DatosReporteContratistaProveedor();
            InitializeComponent();
        }

        public ReporteContratistaProveedor(System.ComponentModel.IContainer container) {
            this.datosReporte = new DatosReporteContratistaProveedor();

            // Once added, the container holds this report among its components and disposes it
            // with them.
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// The result is true on every path, including when no type is chosen and the bound list is
        /// null.
        /// </summary>
        public override bool PreparaReporte() {
            base.PreparaReporte();
            this.CargaDatosProyecto(datosReporte);
            datosReporte.Contratista = this.CargaDataSource();

            // At design time bindingSource holds only the data type; here it gets the filled
            // instance, and the report's DataMember "Contratista" picks the list property the
            // detail band repeats over.
            bindingSource.DataSource = datosReporte;
            return true;
        }

        private IList<Contratista> CargaDataSource() {
            IList<Contratista> datasource;

            // TipoDeContratista has no type or default value, and the empty-string check below
            // applies to whatever text it holds.
            string tipoContratista = (this.Parameters["TipoDeContratista"] != null) ? this.Parameters["TipoDeContratista"].Value.ToString() : string.Empty;

            // With no type chosen the report binds a null list instead of running a query.
            if (string.IsNullOrEmpty(tipoContratista)) {
                return null;
            }

            // ImprimirTodo defaults to False here, so the Clave range applies unless the user
            // ticks it.
            bool imprimirTodo = Convert.ToBoolean(this.Parameters["ImprimirTodo"].Value);

            // The query must run before this block ends, because the session closes on leaving it;
            // criteria.List returns a list already built.
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                ICriteria criteria = session.CreateCriteria(typeof(Contratista));

                //contratistas
                if (tipoContratista == "Contratistas") {
                    // A contractor is any type other than Abastecedor or ContratistaAbastecedor,
                    // so ContratistaAbastecedor counts only as a supplier. The List call here runs
                    // a query whose result is discarded; the rows used come from the later List
                    // call.
                    criteria.Add(
                            Restrictions.Not(Restrictions.Or(
                                Restrictions.Eq("TipoContratista", TipoContratista.Abastecedor),
                                Restrictions.Eq("TipoContratista", TipoContratista.ContratistaAbastecedor)
                        )
                     )).List<Contratista>();
                }
                else //proveedores
                {
                    // Any text other than exactly "Contratistas" lands here, so a value that
                    // differs only in case also selects suppliers.
                    criteria.Add(
                        Restrictions.Or(
                            Restrictions.Eq("TipoContratista", TipoContratista.Abastecedor),
                            Restrictions.Eq("TipoContratista", TipoContratista.ContratistaAbastecedor)
                        )
                    ).List<Contratista>();

                }

                // The code bounds go onto the same criteria as the type restriction, so a row must
                // match the type and the range together.
                if (!imprimirTodo)
                {
                    // Convert.ToString turns a null Value into an empty string, so a bound left
                    // unselected stays open rather than failing.
                    var claveDesde = (this.Parameters["ClaveDesde"] != null) ? Convert.ToString(this.Parameters["ClaveDesde"].Value) : string.Empty;
                    var claveHasta = (this.Parameters["ClaveHasta"] != null) ? Convert.ToString(this.Parameters["ClaveHasta"].Value) : string.Empty;

                    // This range is compared in the database, so ordering follows the database
                    // collation rather than the .NET comparison the equipment report uses. An
                    // empty bound leaves that end of the range open.
                    if (!string.IsNullOrEmpty(claveDesde))
                        criteria.Add(Restrictions.Ge("Clave", claveDesde));
                    if (!string.IsNullOrEmpty(claveHasta))
                        criteria.Add(Restrictions.Le("Clave", claveHasta));
                }

                // This call runs the query with every restriction added so far. For example,
                // "Contratistas" with bounds "A" and "M" returns non-supplier rows whose Clave
                // lies between "A" and "M" inclusive.
                datasource = criteria.List<Contratista>();
            }

            return datasource;
        }

        /// <summary>
        /// The lookups list every Contratista regardless of the chosen type, so a bound may be
        /// picked from the other group.
        /// </summary>
        protected override object GetParameterDataSource(string parameterName) {
            // parameterName is ignored, so each parameter that asks for a lookup source gets this
            // same unfiltered list.
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {        
                return session.CreateCriteria(typeof(Contratista)).List<Contratista>();
            }
        }

        /// <summary>
        /// Only the two code bounds get columns; any other name, such as TipoDeContratista, gets an
        /// empty list.
        /// </summary>
        protected override List<LookUpColumnInfo> GetParameterList(string parameterName) {

            List<LookUpColumnInfo> columns = new List<LookUpColumnInfo>();

            if (parameterName == "ClaveDesde" || parameterName == "ClaveHasta") {
                columns.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
                columns.Add(new LookUpColumnInfo("Descripcion", 0, "Descripción"));
            }

            return columns;
        }

        protected override DevExpress.XtraEditors.LookUpEdit GetLookUpEdit(string displayMember, string valueMember, List<LookUpColumnInfo> columns) {
            LookUpEdit lookUpEdit = new LookUpEdit();

            lookUpEdit.Properties.DisplayMember = displayMember;
            // valueMember is ignored and Clave is used instead, so the chosen parameter value is
            // the code string that CargaDataSource compares against Clave.
            lookUpEdit.Properties.ValueMember = "Clave";

            columns.ForEach(column => lookUpEdit.Properties.Columns.Add(column));

            lookUpEdit.Properties.NullText = "<Seleccione un elemento>";
            // Once a code is picked it cannot be cleared back to empty; ticking ImprimirTodo is
            // the way to drop the range.
            lookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            return lookUpEdit;
        }

        /// <summary>
        /// If the editor at index 1 is not a CheckEdit, the as cast yields null and reading Checked
        /// throws.
        /// </summary>
        protected override void VerificaCheck()
        {
            // TipoDeContratista comes first in Parameters, so ImprimirTodo is index 1 and the code
            // bounds are indexes 2 and 3. Reordering the parameters breaks these indexes.
            this.ListInfo[2].Editor.Enabled = !(ListInfo[1].Editor as CheckEdit).Checked;
            this.ListInfo[3].Editor.Enabled = !(ListInfo[1].Editor as CheckEdit).Checked;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Parameters, bands and the binding-source type are set here, between BeginInit and
        /// EndInit, so the report and bindingSource apply them together when EndInit runs.
        /// </summary>
        private void InitializeComponent() {
            this.TipoDeContratista = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveDesde = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveHasta = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteContratistaProveedor);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // TipoDeContratista
            // 
            this.TipoDeContratista.Description = "Tipo";
            this.TipoDeContratista.Name = "TipoDeContratista";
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
            // ReporteContratistaProveedor
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.DataMember = "Contratista";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.TipoDeContratista,
            this.ImprimirTodo,
            this.ClaveDesde,
            this.ClaveHasta});
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        #region Designer generated code

        private IContainer components;
        private DevExpress.XtraReports.Parameters.Parameter TipoDeContratista;
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter ClaveDesde;
        private DevExpress.XtraReports.Parameters.Parameter ClaveHasta;
        #endregion

    }
}
