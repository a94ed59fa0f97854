/*
 * Builds a DevExpress report of equipment on site. PreparaReporte fills a DatosReporteEquipoEnObra
 * with project data and an equipment list, then binds it to bindingSource; the report's DataMember
 * points at that object's Equipo member. GetDataSource loads every EquipoEnObra through NHibernate
 * and sorts the list by Clave. CargaDataSource then narrows that list to a Clave range unless the
 * ImprimirTodo parameter is set. The same full list feeds the lookup editors for ClaveDesde and
 * ClaveHasta, and VerificaCheck disables those editors while the print-all box is checked.
 */
namespace Opus.Control.AdministradorReportes.Reportes {
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using DevExpress.XtraEditors;
    using DevExpress.XtraReports.UI;
    using Opus.Control.Domain.Recursos;
    using JalreRex.Commons.Services.Reporting.Custom;
    using NHibernate;
    using NHibernate.Criterion;
    using Control.Domain;    
    using Control.Domain.Contratistas;
    using Opus.Control.AdministradorReportes.Datos;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using System.Linq;

    [DisplayName("Reporte equipo en obra")]
    [ReportePublico]
    public class ReporteEquipoEnObra: ReporteModulo2Base {
        /// <summary>
        /// Each constructor creates this before InitializeComponent, and every PreparaReporte call
        /// reuses it and overwrites its Equipo list.
        /// </summary>
        private Opus.Control.AdministradorReportes.Datos.DatosReporteEquipoEnObra datosReporte;

        public ReporteEquipoEnObra() {
            datosReporte = new DatosReporteEquipoEnObra();
            InitializeComponent();
        }

        public ReporteEquipoEnObra(System.ComponentModel.IContainer container) {
            datosReporte = new DatosReporteEquipoEnObra();
            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte() {
            base.PreparaReporte();
            this.CargaDatosProyecto(datosReporte);
            // ImprimirTodo defaults to true in InitializeComponent, so the range filter applies
            // only after the user clears the box.
            bool imprimirTodo = Convert.ToBoolean(this.Parameters["ImprimirTodo"].Value);
            datosReporte.Equipo = this.CargaDataSource(imprimirTodo);

            bindingSource.DataSource = datosReporte;
            return true;
        }

        private IList<Control.Domain.Recursos.EquipoEnObra> CargaDataSource(bool imprimirTodo) {
            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                var datosReport = GetDataSource();

                if (!imprimirTodo)
                {
                    // Without a parameter or a chosen code the bound is an empty string, which
                    // leaves that end of the range open.
                    var claveDesde = (this.Parameters["ClaveDesde"] != null) ? Convert.ToString(this.Parameters["ClaveDesde"].Value) : string.Empty;
                    var claveHasta = (this.Parameters["ClaveHasta"] != null) ? Convert.ToString(this.Parameters["ClaveHasta"].Value) : string.Empty;

                    // Both bounds are inclusive and use string.CompareTo. With ClaveDesde "B" and
                    // ClaveHasta "D", a Clave of "C" or "D" stays and "E" is dropped. "D1" is also
                    // dropped because it sorts after "D".
                    datosReport = datosReport.Where(r => (string.IsNullOrEmpty(claveDesde) || r.Clave.CompareTo(claveDesde) >= 0) && (string.IsNullOrEmpty(claveHasta) || r.Clave.CompareTo(claveHasta) <= 0)).ToList();
                }

                return datosReport;
            }
        }

		protected List<Control.Domain.Recursos.EquipoEnObra> GetDataSource() {

            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                ICriteria criteria = session.CreateCriteria(typeof(Control.Domain.Recursos.EquipoEnObra));

                // The criteria places no restriction on the rows it loads, and the sort by Clave
                // runs in memory on the fetched list.
                var datasource = criteria.List<Control.Domain.Recursos.EquipoEnObra>().OrderBy(r => r.Clave).ToList();

                return datasource;
            }
		}

		/// <summary>
		/// This ignores parameterName, so every lookup parameter gets the full equipment list
		/// sorted by Clave.
		/// </summary>
		protected override object GetParameterDataSource(string parameterName) {
			return GetDataSource();
		}

		protected override List<LookUpColumnInfo> GetParameterList(string parameterName) {

			List<LookUpColumnInfo> columns = new List<LookUpColumnInfo>();

			// Any other parameter name gets an empty column list.
			if (parameterName == "ClaveDesde" || parameterName == "ClaveHasta") {
				columns.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
                columns.Add(new LookUpColumnInfo("Descripcion", 0, "Descripcion"));
            }

			return columns;
		}

        protected override DevExpress.XtraEditors.LookUpEdit GetLookUpEdit(string displayMember, string valueMember, List<LookUpColumnInfo> columns) {
            LookUpEdit lookUpEdit = new LookUpEdit();

            lookUpEdit.Properties.DisplayMember = displayMember;
            // The value member is always Clave, whatever valueMember is passed, so the chosen
            // value is the code that the range filter compares against.
            lookUpEdit.Properties.ValueMember = "Clave";

            columns.ForEach(column => lookUpEdit.Properties.Columns.Add(column));

            lookUpEdit.Properties.NullText = "<Seleccione un elemento>";
            // Because null input is not allowed, a chosen code can't be cleared back to empty from
            // the editor.
            lookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            return lookUpEdit;
        }

        protected override void VerificaCheck()
        {
            // This relies on the first editor being a CheckEdit and on entries 1 and 2 being the
            // two range editors.
            this.ListInfo[1].Editor.Enabled = !(ListInfo[0].Editor as CheckEdit).Checked;
            this.ListInfo[2].Editor.Enabled = !(ListInfo[0].Editor as CheckEdit).Checked;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent() {
            this.ImprimirTodo = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveDesde = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveHasta = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteEquipoEnObra);
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 21.875F;
            // 
            // ImprimirTodo
            // 
            this.ImprimirTodo.Description = "Imprimir todo";
            this.ImprimirTodo.Name = "ImprimirTodo";
            this.ImprimirTodo.Type = typeof(bool);
            this.ImprimirTodo.ValueInfo = "True";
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
            // ReporteEquipoEnObra
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.DataMember = "Equipo";
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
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
        private DevExpress.XtraReports.Parameters.Parameter ImprimirTodo;
        private DevExpress.XtraReports.Parameters.Parameter ClaveDesde;
        private DevExpress.XtraReports.Parameters.Parameter ClaveHasta;
        #endregion
    }
}
