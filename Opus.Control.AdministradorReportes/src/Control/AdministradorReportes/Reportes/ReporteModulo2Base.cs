/*
 * Base class for the module's reports that need a project. It holds the ProjectContext used to
 * open NHibernate sessions and refuses to prepare without one. Before the parameter dialog is
 * shown, it swaps the default editors for lookups, combo boxes and checked combo boxes. Derived
 * reports supply items and columns through GetParameterDataSource and GetParameterList, and react
 * to user input by overriding VerificaCheck, LookUpEditEditValueChanged and
 * CheckedComboBoxEditEditValueChanged. Their PreparaReporte calls this one, loads data
 * (CargaDatosProyecto fills the project) and assigns it to bindingSource, which
 * InitializeComponent makes the report's DataSource.
 */
namespace Opus.Control.AdministradorReportes.Reportes {
    using System;
    using DevExpress.XtraReports.UI;
    using JalreRex.Commons.Services.Reporting.Custom;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using JalreRex.Gui;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraReports.Parameters;
    using System.Linq;
    using System.ComponentModel;
    using NHibernate;
    using NHibernate.Criterion;
    using Opus.Control.Aplicacion.Services.Proyectos;
    using Opus.Control.Domain.PlanDeEjecucion;
    using Opus.Control.Domain.Contratos;
    using Opus.Control.AdministradorReportes.Datos;
    using Opus.Control.Domain.Proyecto;

    public class ReporteModulo2Base : ReportTelrovikBase {
        readonly ReportCustomFunctions customFunctions;
        private ProjectContext projectContext;
        /// <summary>
        /// Gets every ParameterInfo shown in the parameter dialog, in the order the dialog lists
        /// them, so derived reports can reach the editors later.
        /// </summary>
        protected List<ParameterInfo> ListInfo;
        /// <summary>
        /// Backing field for DecInfo. It is filled by CargaDatosDecimales, not by the constructor.
        /// </summary>
        private ConfiguracionCalculos configuracionCalculos;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ListInfo is created before InitializeComponent, so it exists before any parameter
        /// request can add to it.
        /// </summary>
        public ReporteModulo2Base() {
            this.customFunctions = new ReportCustomFunctions();
            this.ListInfo = new List<ParameterInfo>();
            this.InitializeComponent();
        }

        /// <summary>
        /// The setter compares by reference and calls OnSetProjectContext only when the value
        /// really changes. Assigning the same context twice runs the hook once, and assigning null
        /// after a context still runs it.
        /// </summary>
        public ProjectContext ProjectContext {
            get { return this.projectContext; }
            set {
                if (this.projectContext == value) return;
                this.projectContext = value;
                this.OnSetProjectContext();
            }
        }

        public ConfiguracionCalculos DecInfo
        {
            get { return this.configuracionCalculos; }
            set { this.configuracionCalculos = value; }
        }

        /// <summary>
        /// Hook for derived reports, run after a new ProjectContext is stored. Here it does
        /// nothing.
        /// </summary>
        protected virtual void OnSetProjectContext() { }

        /// <summary>
        /// Precondition for every report: ProjectContext must be set, or preparation stops with an
        /// exception before any query runs. Derived reports call this first and then load their own
        /// data.
        /// </summary>
        public override bool PreparaReporte() {
            if (projectContext == null)
                throw new NullReferenceException("No se ha establecido la propiedad ProjectContext del reporte");
            return base.PreparaReporte();
        }


        public void CargaDatosDecimales()
        {
            // Copies the calculation settings of the project held by the Configuracion instance
            // into DecInfo. Call it before code that reads DecInfo, which stays null until then.
            var miConfiguracion = Configuracion.GetInstance();
            DecInfo = miConfiguracion.Proyecto.ConfiguracionCalculos;
        }

        protected void CargaDatosProyecto(DatosReporteModulo2 datosReporte)
        {
            // The session is disposed at the end of the block, so anything the report needs must
            // be loaded inside it.
            using (var session = projectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                // Cliente and Concursante are fetched eagerly, so they can be read after the
                // session closes. UniqueResult expects at most one CProyecto row: it gives null
                // when there is none and fails when there are several.
                var criteria = session.CreateCriteria(typeof(CProyecto)).SetFetchMode("Cliente", FetchMode.Eager).SetFetchMode("Concursante", FetchMode.Eager);
                datosReporte.Proyecto = criteria.UniqueResult<CProyecto>();
            }
        }

        protected override void CollectComponentsToSave(DevExpress.XtraReports.UI.SaveComponentsEventArgs e) {
            base.CollectComponentsToSave(e);
            // Adds bindingSource to the components collected for saving, alongside those the base
            // collects.
            e.Components.Add(this.bindingSource);
        }

        protected override XtraReport CreateClone() {
            var report = (ReporteModulo2Base)base.CreateClone();
            // Goes through the setter, so the clone also runs OnSetProjectContext. Without this
            // line, PreparaReporte on the clone would throw, because the clone would have no
            // context.
            report.ProjectContext = this.projectContext;
            return report;
        }

        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e) {
            // The wait cursor covers both the base setup and the building of every editor below.
            using (new WaitCursor()) {
                base.CustomOnParametersRequestBeforeShow(e);
                foreach (ParameterInfo info in e.ParametersInformation) {
                    //agregada del parametro en la lista local
                    ListInfo.Add(info);

                    ComboBoxEdit comboEdit;
                    switch (info.Parameter.Name) {
                        // "Contrato" gets a lookup that shows and returns Clave, with columns and
                        // rows from the overridable providers. Its EditValueChanged handler
                        // forwards changes to LookUpEditEditValueChanged.
                        case "Contrato":
                            List<LookUpColumnInfo> parameterList = this.GetParameterList(info.Parameter.Name);
                            LookUpEdit lookUpEdit = this.GetLookUpEdit("Clave", "Clave", parameterList);
                            lookUpEdit.Properties.DataSource = this.GetParameterDataSource(info.Parameter.Name);
                            info.Editor = lookUpEdit;
                            lookUpEdit.EditValueChanged += LookUpEditEditValueChanged;
                            break;
                        // The next two parameters get fixed two-item combo boxes with the first
                        // item preselected. For example, TipoDeDocumento starts as "Entradas".
                        case "TipoDeDocumento":
                            comboEdit = new ComboBoxEdit();
                            comboEdit.Properties.Items.Add("Entradas");
                            comboEdit.Properties.Items.Add("Salidas");
                            comboEdit.SelectedIndex = 0;
                            info.Editor = comboEdit;
                            break;
                        case "TipoDeContratista":
                            comboEdit = new ComboBoxEdit();
                            comboEdit.Properties.Items.Add("Contratistas");
                            comboEdit.Properties.Items.Add("Proveedores");
                            comboEdit.SelectedIndex = 0;
                            info.Editor = comboEdit;
                            break;
                        // "Estimacion" gets the same kind of lookup as "Contrato", but no change
                        // handler is attached.
                        case "Estimacion":
                            List<LookUpColumnInfo> parameterListEs = this.GetParameterList(info.Parameter.Name);
                            LookUpEdit lookUpEditEs = this.GetLookUpEdit("Clave", "Clave", parameterListEs);
                            lookUpEditEs.Properties.DataSource = this.GetParameterDataSource(info.Parameter.Name);
                            info.Editor = lookUpEditEs;
                            break;
                        // "Contratos" allows several selections, each item being a contract Clave.
                        case "Contratos":
                            var var = GetcheckedComboBoxEdit("Clave", "Clave", e.ParametersInformation);
                            info.Editor = var;

                            // Items are added only when the provider returns a List<Contrato>. Any
                            // other value, including the default null, leaves the list empty.
                            if (this.GetParameterDataSource(info.Parameter.Name) is List<Contrato> contratos) {
                                var.Properties.Items.AddRange(contratos.Select(c => c.Clave).ToArray());
                            }
                            var.EditValueChanged += CheckedComboBoxEditChanged;

                            // Every item is unchecked, and both the editor and the parameter are
                            // set to an empty string. The dialog therefore opens with no contract
                            // selected.
                            foreach (CheckedListBoxItem item in var.Properties.Items) {
                                item.CheckState = System.Windows.Forms.CheckState.Unchecked;
                            }
                            
                            var.EditValue = string.Empty;
                            info.Parameter.Value = string.Empty;
                            break;
                        // Expects the editor already assigned to "PorFecha" to be a CheckEdit. Any
                        // other editor type makes the cast throw.
                        case "PorFecha":
                            ((CheckEdit)info.Editor).CheckedChanged += CheckEditCheckedChanged;
                            break;
                    }

                    // For ClaveDesde and ClaveHasta the lookup shows Clave but stores WBS. Picking
                    // a row shown as "A-1" sets the parameter to that row's WBS value, not to
                    // "A-1".
                    if (info.Parameter.Name == "ClaveDesde") {
                        List<LookUpColumnInfo> parameterList = this.GetParameterList(info.Parameter.Name);
                        LookUpEdit lookUpEdit = this.GetLookUpEdit("Clave", "WBS", parameterList);
                        lookUpEdit.Properties.DataSource = this.GetParameterDataSource(info.Parameter.Name);
                        info.Editor = lookUpEdit;
                    }

                    if (info.Parameter.Name == "ClaveHasta") {
                        List<LookUpColumnInfo> parameterList = this.GetParameterList(info.Parameter.Name);
                        LookUpEdit lookUpEdit = this.GetLookUpEdit("Clave", "WBS", parameterList);
                        lookUpEdit.Properties.DataSource = this.GetParameterDataSource(info.Parameter.Name);
                        info.Editor = lookUpEdit;
                    }

                    // As with "PorFecha", the existing editor must be a CheckEdit, and its changes
                    // route to VerificaCheck.
                    if (info.Parameter.Name == "ImprimirTodo")
                    {
                        ((CheckEdit)info.Editor).CheckedChanged += CheckEditCheckedChanged;
                    }
                }

                // Runs VerificaCheck once after all editors exist, so derived reports apply the
                // initial checkbox states before the user touches anything.
                CheckEditCheckedChanged(null, new EventArgs());
            }
        }

        /// <summary>
        /// Función ejecutada desde los eventos CheckedChanged de cada CheckEdit, procesara declaraciones de cada CheckEdit para realizar sus configuraciones correspondintes
        /// Debido a que la configuracion de cada CheckEdit es diferente esta función debe de ser sobreescrita en cada uno de los reportes, de no hacerlo generara un reporte 
        /// con configuraciones que el usuario no espera y por lo tanto entregaría información incorrecta.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CheckEditCheckedChanged(object sender, EventArgs e) {
            this.VerificaCheck();
        }
        
        /// <summary>
        /// Overridden by each report to read its CheckEdits and adjust the other parameters. Here
        /// it does nothing.
        /// </summary>
        protected virtual void VerificaCheck(){}

        /// <summary>
        /// Unwraps the sender and passes it along with the report's Parameters, so overrides can
        /// update dependent parameters, for example filtering Estimacion after a Contrato is
        /// chosen.
        /// </summary>
        void LookUpEditEditValueChanged (object sender, EventArgs e) {
            LookUpEdit lookUpEdit = (LookUpEdit)sender;
            this.LookUpEditEditValueChanged(lookUpEdit, base.Parameters);
        }

        protected virtual void LookUpEditEditValueChanged (LookUpEdit lookUpEdit, DevExpress.XtraReports.Parameters.ParameterCollection paremeters) { }

        /// <summary>
        /// Default data source is null, so lookups get no rows unless a derived report overrides
        /// this.
        /// </summary>
        protected virtual object GetParameterDataSource(string parameterName) {
            return null;
        }

        /// <summary>
        /// Default gives an empty list, so no lookup columns are added unless overridden.
        /// </summary>
        protected virtual List<LookUpColumnInfo> GetParameterList(string parameterName) {
            return new List<LookUpColumnInfo>();
        }

        /// <summary>
        /// Columns are added in list order. AllowNullInput set to False keeps the user from
        /// clearing a chosen value back to null, while NullText shows as the placeholder before a
        /// choice is made.
        /// </summary>
        protected virtual LookUpEdit GetLookUpEdit (string displayMember, string valueMember, List<LookUpColumnInfo> columns) {
            LookUpEdit lookUpEdit = new LookUpEdit();
            lookUpEdit.Properties.DisplayMember = displayMember;
            lookUpEdit.Properties.ValueMember = valueMember;
            columns.ForEach((column) => { lookUpEdit.Properties.Columns.Add(column); });
            lookUpEdit.Properties.NullText = "<Seleccione un elemento>";
            lookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            return lookUpEdit;
        }

        /// <summary>
        /// Valida campos nulos 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Validating(object sender, CancelEventArgs e)
        {
            if (((BaseEdit)sender).EditValue.ToString() == string.Empty)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Builds the multi-select editor with the given display and value members and the same
        /// placeholder and no-null rule as GetLookUpEdit. Items are added by the caller.
        /// </summary>
        private CheckedComboBoxEdit GetcheckedComboBoxEdit(string displayMember, string valueMember, ParameterInfo[] parameters)
        {
            CheckedComboBoxEdit var = new CheckedComboBoxEdit
            {
                Properties = { DisplayMember = displayMember, ValueMember = valueMember }
            };
            var.Properties.NullText = "<Seleccione un elemento>";
            var.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            return var;
            
        }

        /// <summary>
        /// Same forwarding as LookUpEditEditValueChanged, but for the contract checklist.
        /// </summary>
        void CheckedComboBoxEditChanged(object sender, EventArgs e) {
            CheckedComboBoxEdit control = (CheckedComboBoxEdit)sender;
            CheckedComboBoxEditEditValueChanged(control, base.Parameters);
        }

        protected virtual void CheckedComboBoxEditEditValueChanged(CheckedComboBoxEdit checkedComboBoxEdit, ParameterCollection paremeters) { }

        /// <summary>
        /// Left empty and does not call the base, so the base implementation never runs for these
        /// reports.
        /// </summary>
        protected override void FinalizaReporte() {
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.bindingSource = new System.Windows.Forms.BindingSource();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // ReporteModulo2Base
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.DataSource = this.bindingSource;
            this.Version = "19.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        /// <summary>
        /// Report data source set in InitializeComponent. Derived PreparaReporte methods put their
        /// data object into its DataSource.
        /// </summary>
        public BindingSource bindingSource;
    }
}
