/*
 * Lets the user pick a project and then one of its views, and add, edit or delete that view's
 * custom columns through a controller. The form is the controller's view: the controller fills the
 * project, view and column lists through the public Load methods and returns validation messages
 * as strings, which the error provider shows. Initialize must be called after Controller is
 * assigned, because it and every handler call the controller. Choosing a project resets the view
 * and the columns, and choosing a view asks the controller for its columns. Add, edit and delete
 * are allowed only while the error provider holds no errors, and each outcome is ORed into
 * PropertiesChanged.
 */
using System;
using JalreRex.Windows.OPUSHelp;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Castle.Windsor;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using JalreRex.Commons.Data;
using JalreRexErrorProvider = JalreRex.Gui.JalreRexErrorProvider;
using JalreRex.Commons.Services.Adu.Interfaces;
using JalreRex.Windows.ProjectSchema;
using JalreRex.Windows.ProjectSession;
using Jalrerex.Container;

namespace JalreRex.Windows.UserInterfaceControls.AduService
{
    /// <summary>
    /// A dialog for managing the custom columns of a project view. The controller does the loading,
    /// validation and persistence, and this form shows the results and passes on user actions.
    /// </summary>
    public class AduManagerDialog : XtraForm, IViewAduManager, IViewAdu
    {
        #region Fields

        /// <summary>
        /// Backing field for Controller. It stays null until a caller assigns it, and nothing here
        /// checks it before use.
        /// </summary>
        private AduManagerController _adoManagerController;
        /// <summary>
        /// Replaced by SetAduProperties with the controller's AduInfo on each add or edit, so it
        /// holds the object from the most recent action.
        /// </summary>
        private IAduInfo _aduInfo;
        /// <summary>
        /// Only ever ORed with true results here and never reset by this class, so once set it
        /// stays true for the life of the form.
        /// </summary>
        private bool _aduPropertiesChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Must be set before Initialize or any user event, since each of them calls the controller
        /// without a null check.
        /// </summary>
        public AduManagerController Controller
        {
            get { return _adoManagerController; }
            set { _adoManagerController = value; }
        }

        public IAduInfo AduInfo
        {
            get { return _aduInfo; }
            set { _aduInfo = value; }
        }

        /// <summary>
        /// Read by the caller after the dialog closes to learn whether any add, edit or delete took
        /// effect.
        /// </summary>
        public bool PropertiesChanged
        {
            get { return _aduPropertiesChanged; }
            set { _aduPropertiesChanged = value; }
        }

        #endregion


        #region Construction

        public AduManagerDialog()
        {
            InitializeComponent();

            // se utiliza esta asignacion como parche a un bug de visualizacion del control.
            Color backGroundColor = CommonSkins.GetSkin(LookAndFeel).TranslateColor(SystemColors.Control);
            // InitializeComponent must run first so buttonEdit exists. The color is the skin's
            // version of SystemColors.Control, so it matches the skinned form background.
            buttonEdit.BackColor = backGroundColor;
        }

        #endregion

        /// <summary>
        /// ValueMember is not set, so EditValue is the selected ProjectSessionInfo object itself,
        /// and that object is what the controller's project methods receive.
        /// </summary>
        public void LoadProjectList(List<ProjectSessionInfo> projectsInfo)
        {
            lookUpEditProject.Properties.DataSource = projectsInfo;
            lookUpEditProject.Properties.DisplayMember = "DataBaseName";
        }

        /// <summary>
        /// As with projects, EditValue becomes the whole ViewDescriptor, which is why the delete
        /// handler can cast it directly.
        /// </summary>
        public void LoadViewList(List<ViewDescriptor> viewDescriptors)
        {
            lookUpEditView.Properties.DataSource = viewDescriptors;
            lookUpEditView.Properties.DisplayMember = "Text";
        }


        /// <summary>
        /// Each call replaces the message for one control only. HasErrors covers every control the
        /// provider tracks, so a message left on any selector blocks both Add and Delete.
        /// </summary>
        public void ValidateData(Control control, string message)
        {
            jalreRexErrorProvider.ValidateProperty(control, message);
        }

        /// <summary>
        /// Any previous binding is cleared first. BeginUpdate and EndUpdate keep the list from
        /// repainting while it is rebound.
        /// </summary>
        public void LoadColumns(CustomPropertyInfo[] columns)
        {
            ClearColumns();
            listBoxColumns.BeginUpdate();
            listBoxColumns.DataSource = columns;
            listBoxColumns.DisplayMember = "Caption";
            listBoxColumns.EndUpdate();
        }

        /// <summary>
        /// Both selectors are validated together so every missing choice is flagged in one pass.
        /// </summary>
        public void ValidateAllData()
        {
            ValidateData(lookUpEditProject, Controller.ValidateProject(lookUpEditProject.EditValue));
            ValidateData(lookUpEditView, Controller.ValidateView(lookUpEditView.EditValue));
        }

        /// <summary>
        /// Entry point after Controller is assigned. It starts the chain that ends in
        /// LoadProjectList.
        /// </summary>
        public void Initialize()
        {
            Controller.LoadProjects();
        }


        private void CleanSelectedView()
        {
            lookUpEditView.EditValue = null;
            // Dropping the data source as well as the value means no stale views from the old
            // project can be picked before LoadViews supplies new ones.
            lookUpEditView.Properties.DataSource = null;
        }

        private void ClearColumns()
        {
            // The list is unbound before its Items are cleared, so no data source remains behind
            // the cleared list.
            listBoxColumns.BeginUpdate();
            listBoxColumns.DataSource = null;
            listBoxColumns.Items.Clear();
            listBoxColumns.EndUpdate();
        }

        /// <summary>
        /// Takes the controller's AduInfo, then has the controller fill in project and view data
        /// from the current selection. A new or edited column always starts with IsCalculated
        /// false.
        /// </summary>
        private void SetAduProperties()
        {
            AduInfo = Controller.AduInfo;

            // Project properties are set before view properties, and both read the current
            // selectors, so the column is tied to whatever is chosen when the editor closes.
            Controller.SetProjectProperties(lookUpEditProject.EditValue);
            Controller.SetViewProperties(lookUpEditView.EditValue);

            AduInfo.IsCalculated = false;
        }

        /// <summary>
        /// Changing the project invalidates the chosen view, so the view is cleared before the new
        /// project's views load. Clearing it raises the view's EditValueChanged with a null value,
        /// which skips column loading.
        /// </summary>
        private void lookUpEditProject_EditValueChanged(object sender, EventArgs e)
        {
            CleanSelectedView();

            Controller.LoadViews(lookUpEditProject.EditValue);
            // The project is validated after its views are requested, so choosing null still
            // clears the views and shows the project error.
            ValidateData(lookUpEditProject, Controller.ValidateProject(lookUpEditProject.EditValue));

            // Columns are cleared after the view reset, so the list stays empty until a view is
            // chosen again.
            ClearColumns();
        }

        private void lookUpEditView_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue is null whenever CleanSelectedView has just run. Columns are loaded only
            // for a real view, but the view is validated either way so a cleared view shows its
            // error.
            if (lookUpEditView.EditValue != null)
            {
                // The view handler turns the ViewDescriptor into a name through the controller,
                // while the delete handler reads Name directly.
                var selectedViewName = Controller.GetViewName(lookUpEditView.EditValue);

                Controller.LoadColumns(selectedViewName);
                // After new columns load, nothing is selected, so Delete is disabled until the
                // user picks a column.
                listBoxColumns.SelectedIndex = -1;
                buttonDelete.Enabled = false;
            }
            ValidateData(lookUpEditView, Controller.ValidateView(lookUpEditView.EditValue));
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            ValidateAllData();
            // buttonEdit is the anchor for column errors. Passing an empty message clears a column
            // error left from an earlier selection, because adding needs no selected column.
            ValidateData(buttonEdit, string.Empty);

            // Only project and view errors can block adding, since the column error was just
            // cleared.
            if (!jalreRexErrorProvider.HasErrors)
            {
                // A false result skips validation and saving, so PropertiesChanged stays as it
                // was.
                bool result = Controller.ShowEditAduDialog();
                if (result)
                {
                    SetAduProperties();

                    // A name already taken shows its error beside the columns and adds nothing.
                    ValidateData(buttonEdit, Controller.ValidateAdu(AduInfo));
                    // result is reused. It now means "saved", and a duplicate name leaves it
                    // false.
                    result = !jalreRexErrorProvider.HasErrors;
                    if (result)
                    {
                        Controller.AddAdu(AduInfo);
                    }
                }
                // PropertiesChanged records whether any action in this session saved a change. A
                // cancelled dialog or a refused confirmation leaves it as it was.
                PropertiesChanged |= result;
            }
        }

        private void listBoxColumns_DoubleClick(object sender, EventArgs e)
        {
            // The as cast yields null when nothing is selected, so a double-click on empty space
            // does nothing.
            var column = listBoxColumns.SelectedItem as CustomPropertyInfo;

            if (column != null)
            {
                // A false result skips the update, and PropertiesChanged is left unchanged.
                bool result = Controller.LoadAduProperties(column.PropertyName);

                if (result)
                {
                    SetAduProperties();
                    // FieldName is set after SetAduProperties so the update targets the column
                    // that was double-clicked.
                    AduInfo.FieldName = column.PropertyName;
                    // The double-clicked column's PropertyName chooses both what LoadAduProperties
                    // loads and, through FieldName, which column UpdateAdu writes.
                    Controller.UpdateAdu(AduInfo);
                }
                PropertiesChanged |= result;
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            ValidateAllData();
            var column = listBoxColumns.SelectedItem as CustomPropertyInfo;
            // The column may be null when nothing is selected. Its validation message goes on
            // buttonEdit, and column.Caption below is reached only when the error provider holds
            // no errors.
            ValidateData(buttonEdit, Controller.ValidateColumn(column));

            if (!jalreRexErrorProvider.HasErrors)
            {
                // Only OK counts as consent. Cancel or closing the box leaves the column in place.
                bool result = XtraMessageBox.Show(string.Format("¿Está seguro de que desea borrar el campo {0}?", column.Caption),
                                                        System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK;

                if (result)
                {
                    // Deletion is keyed by PropertyName. Caption is used only in the confirmation
                    // text.
                    Controller.DeleteAdu(column.PropertyName);
                    // Reloading the columns after the delete keeps the list in step with the view.
                    var selectedView = lookUpEditView.EditValue as ViewDescriptor;
                    Controller.LoadColumns(selectedView.Name);
                }
                PropertiesChanged |= result;
            }
        }

        private void listBoxColumns_SelectedValueChanged(object sender, EventArgs e)
        {
            // Delete is enabled only when an item is selected. It is not disabled again here when
            // the selection is cleared; only a view change disables it.
            if (listBoxColumns.SelectedItem != null)
            {
                buttonDelete.Enabled = true;

                var column = listBoxColumns.SelectedItem as CustomPropertyInfo;

                // Validating on each selection shows or clears the column error on buttonEdit as
                // soon as the user picks a column.
                ValidateData(buttonEdit, Controller.ValidateColumn(column));
            }
        }

        private void AduManagerDialog_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This event reaches the form because KeyPreview is true. Setting DialogResult on a
            // modal form closes it with Cancel.
            if ((e.KeyChar == (char) Keys.Escape))
            {
                // This is a second route to Cancel beside simpleButtonCancelar, which is the
                // form's CancelButton although its layout item is never shown.
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// This button also has DialogResult OK and is the AcceptButton, so closing here returns OK
        /// to the caller.
        /// </summary>
        private void simpleButtonAceptar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MostrarAyuda();
        }

        private void AduManagerDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            MostrarAyuda();
        }

        /// <summary>
        /// The help service is resolved from the container on every request. The button and the
        /// help key both open the same topic.
        /// </summary>
        private void MostrarAyuda()
        {
            // The container is a process-wide singleton, and the service is resolved anew on each
            // call, so nothing is cached on the form.
            IWindsorContainer container = IocContainer.Instance.GetContainer();
            HelpService service = container.Resolve<HelpService>();

            // The button and the F1 handler share one topic key, so changing it here changes both.
            service.ShowRelatedHelpTopic("Dialogo_ColumnasPersonalizadas");
        }

        protected override void Dispose(bool disposing)
        {
            // components owns imageList1, which was created with it. The controls themselves are
            // disposed through the form's Controls collection in base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code


        /// <summary>
        /// Creates every control, wires the event handlers above and builds the layout between
        /// BeginInit/SuspendLayout and EndInit/ResumeLayout. buttonEdit is borderless, unfocusable
        /// and hides its text, so its only visible role is as an anchor for column error icons.
        /// KeyPreview is true so the form's KeyPress sees Escape.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AduManagerDialog));
            this.layoutInfo = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.btnExpresion = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.listBoxColumns = new DevExpress.XtraEditors.ListBoxControl();
            this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditView = new DevExpress.XtraEditors.LookUpEdit();
            this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.buttonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditProject = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemView = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemProject = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemColumnas = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancelar = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAceptar = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemBotones = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemAyuda = new DevExpress.XtraLayout.LayoutControlItem();
            this.jalreRexErrorProvider = new JalreRexErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.layoutInfo)).BeginInit();
            this.layoutInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditView.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemColumnas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancelar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAceptar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBotones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAyuda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jalreRexErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutInfo
            // 
            this.layoutInfo.AllowCustomizationMenu = false;
            this.layoutInfo.Controls.Add(this.simpleButtonAceptar);
            this.layoutInfo.Controls.Add(this.simpleButtonCancelar);
            this.layoutInfo.Controls.Add(this.buttonEdit);
            this.layoutInfo.Controls.Add(this.groupControl5);
            this.layoutInfo.Controls.Add(this.buttonAdd);
            this.layoutInfo.Controls.Add(this.lookUpEditView);
            this.layoutInfo.Controls.Add(this.buttonDelete);
            this.layoutInfo.Controls.Add(this.buttonHelp);
            this.layoutInfo.Controls.Add(this.lookUpEditProject);
            this.layoutInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutInfo.Location = new System.Drawing.Point(0, 0);
            this.layoutInfo.Name = "layoutInfo";
            this.layoutInfo.Root = this.layoutControlGroup2;
            this.layoutInfo.Size = new System.Drawing.Size(314, 323);
            this.layoutInfo.TabIndex = 3;
            this.layoutInfo.Text = "layoutControl2";
            // 
            // simpleButtonAceptar
            // 
            this.simpleButtonAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonAceptar.Location = new System.Drawing.Point(121, 288);
            this.simpleButtonAceptar.Name = "simpleButtonAceptar";
            this.simpleButtonAceptar.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonAceptar.StyleController = this.layoutInfo;
            this.simpleButtonAceptar.TabIndex = 24;
            this.simpleButtonAceptar.Text = "Cerrar";
            this.simpleButtonAceptar.Click += new System.EventHandler(this.simpleButtonAceptar_Click);
            // 
            // simpleButtonCancelar
            // 
            this.simpleButtonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancelar.Location = new System.Drawing.Point(200, 288);
            this.simpleButtonCancelar.Name = "simpleButtonCancelar";
            this.simpleButtonCancelar.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancelar.StyleController = this.layoutInfo;
            this.simpleButtonCancelar.TabIndex = 23;
            this.simpleButtonCancelar.Text = "Cancelar";
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(12, 261);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Properties.AllowFocused = false;
            this.buttonEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonEdit.Properties.UseParentBackground = true;
            this.buttonEdit.Size = new System.Drawing.Size(236, 18);
            this.buttonEdit.StyleController = this.layoutInfo;
            this.buttonEdit.TabIndex = 4;
            this.buttonEdit.TabStop = false;
            // 
            // groupControl5
            // 
            this.groupControl5.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl5.AppearanceCaption.Options.UseFont = true;
            this.groupControl5.Controls.Add(this.btnExpresion);
            this.groupControl5.Controls.Add(this.listBoxColumns);
            this.groupControl5.Location = new System.Drawing.Point(12, 60);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(290, 197);
            this.groupControl5.TabIndex = 22;
            this.groupControl5.Text = "Columnas";
            // 
            // btnExpresion
            // 
            this.btnExpresion.ImageIndex = 1;
            this.btnExpresion.ImageList = this.imageList1;
            this.btnExpresion.Location = new System.Drawing.Point(295, 31);
            this.btnExpresion.Name = "btnExpresion";
            this.btnExpresion.Size = new System.Drawing.Size(30, 23);
            this.btnExpresion.TabIndex = 23;
            this.btnExpresion.ToolTip = "Modificar Expresión...";
            this.btnExpresion.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Teal;
            this.imageList1.Images.SetKeyName(0, "mostrar actividades16.ico");
            this.imageList1.Images.SetKeyName(1, "ocultar actividades16.ico");
            this.imageList1.Images.SetKeyName(2, "Funcion.ico");
            this.imageList1.Images.SetKeyName(3, "arrow-down-16.ico");
            this.imageList1.Images.SetKeyName(4, "arrow-up-16.ico");
            this.imageList1.Images.SetKeyName(5, "arrow-right-16.ico");
            this.imageList1.Images.SetKeyName(6, "arrow-left-16.ico");
            this.imageList1.Images.SetKeyName(7, "lapiz modificar columna16.ico");
            // 
            // listBoxColumns
            // 
            this.listBoxColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxColumns.Location = new System.Drawing.Point(2, 22);
            this.listBoxColumns.Name = "listBoxColumns";
            this.listBoxColumns.Size = new System.Drawing.Size(286, 173);
            this.listBoxColumns.TabIndex = 6;
            this.listBoxColumns.DoubleClick += new System.EventHandler(this.listBoxColumns_DoubleClick);
            this.listBoxColumns.SelectedValueChanged += new System.EventHandler(this.listBoxColumns_SelectedValueChanged);
            // 
            // buttonAdd
            // 
            this.buttonAdd.ImageIndex = 0;
            this.buttonAdd.ImageList = this.imageList1;
            this.buttonAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonAdd.Location = new System.Drawing.Point(252, 261);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(23, 23);
            this.buttonAdd.StyleController = this.layoutInfo;
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // lookUpEditView
            // 
            this.lookUpEditView.Location = new System.Drawing.Point(59, 36);
            this.lookUpEditView.Name = "lookUpEditView";
            this.lookUpEditView.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditView.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditView.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Vista")});
            this.lookUpEditView.Properties.NullText = "";
            this.lookUpEditView.Size = new System.Drawing.Size(243, 20);
            this.lookUpEditView.StyleController = this.layoutInfo;
            this.lookUpEditView.TabIndex = 5;
            this.lookUpEditView.EditValueChanged += new System.EventHandler(this.lookUpEditView_EditValueChanged);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Enabled = false;
            this.buttonDelete.ImageIndex = 1;
            this.buttonDelete.ImageList = this.imageList1;
            this.buttonDelete.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.On;
            this.buttonDelete.Location = new System.Drawing.Point(279, 261);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(23, 23);
            this.buttonDelete.StyleController = this.layoutInfo;
            this.buttonDelete.TabIndex = 8;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::JalreRex.Windows.Properties.Resources.ayuda16;
            this.buttonHelp.ImageIndex = 2;
            this.buttonHelp.ImageList = this.imageList1;
            this.buttonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonHelp.Location = new System.Drawing.Point(279, 288);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(23, 23);
            this.buttonHelp.StyleController = this.layoutInfo;
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // lookUpEditProject
            // 
            this.lookUpEditProject.Location = new System.Drawing.Point(59, 12);
            this.lookUpEditProject.Name = "lookUpEditProject";
            this.lookUpEditProject.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditProject.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ShortName", "Nombre"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ubicacion", "Ubicación")});
            this.lookUpEditProject.Properties.NullText = "";
            this.lookUpEditProject.Size = new System.Drawing.Size(243, 20);
            this.lookUpEditProject.StyleController = this.layoutInfo;
            this.lookUpEditProject.TabIndex = 4;
            this.lookUpEditProject.EditValueChanged += new System.EventHandler(this.lookUpEditProject_EditValueChanged);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemView,
            this.itemProject,
            this.layoutControlItemColumnas,
            this.itemAdd,
            this.itemDelete,
            this.layoutControlItem2,
            this.layoutControlItemCancelar,
            this.layoutControlItemAceptar,
            this.emptySpaceItemBotones,
            this.layoutControlItemAyuda});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(314, 323);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // itemView
            // 
            this.itemView.Control = this.lookUpEditView;
            this.itemView.CustomizationFormText = "itemView";
            this.itemView.Location = new System.Drawing.Point(0, 24);
            this.itemView.Name = "itemView";
            this.itemView.Size = new System.Drawing.Size(294, 24);
            this.itemView.Text = "Vista";
            this.itemView.TextSize = new System.Drawing.Size(43, 13);
            // 
            // itemProject
            // 
            this.itemProject.Control = this.lookUpEditProject;
            this.itemProject.CustomizationFormText = "itemProject";
            this.itemProject.Location = new System.Drawing.Point(0, 0);
            this.itemProject.Name = "itemProject";
            this.itemProject.Size = new System.Drawing.Size(294, 24);
            this.itemProject.Text = "Proyecto";
            this.itemProject.TextSize = new System.Drawing.Size(43, 13);
            // 
            // layoutControlItemColumnas
            // 
            this.layoutControlItemColumnas.Control = this.groupControl5;
            this.layoutControlItemColumnas.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemColumnas.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemColumnas.Name = "layoutControlItemColumnas";
            this.layoutControlItemColumnas.Size = new System.Drawing.Size(294, 201);
            this.layoutControlItemColumnas.Text = "layoutControlItemColumnas";
            this.layoutControlItemColumnas.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemColumnas.TextToControlDistance = 0;
            this.layoutControlItemColumnas.TextVisible = false;
            // 
            // itemAdd
            // 
            this.itemAdd.Control = this.buttonAdd;
            this.itemAdd.CustomizationFormText = "itemAdd";
            this.itemAdd.Location = new System.Drawing.Point(240, 249);
            this.itemAdd.MaxSize = new System.Drawing.Size(27, 27);
            this.itemAdd.MinSize = new System.Drawing.Size(27, 27);
            this.itemAdd.Name = "itemAdd";
            this.itemAdd.Size = new System.Drawing.Size(27, 27);
            this.itemAdd.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemAdd.Text = "itemAdd";
            this.itemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.itemAdd.TextToControlDistance = 0;
            this.itemAdd.TextVisible = false;
            // 
            // itemDelete
            // 
            this.itemDelete.Control = this.buttonDelete;
            this.itemDelete.CustomizationFormText = "itemDelete";
            this.itemDelete.Location = new System.Drawing.Point(267, 249);
            this.itemDelete.MaxSize = new System.Drawing.Size(27, 27);
            this.itemDelete.MinSize = new System.Drawing.Size(27, 27);
            this.itemDelete.Name = "itemDelete";
            this.itemDelete.Size = new System.Drawing.Size(27, 27);
            this.itemDelete.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemDelete.Text = "itemDelete";
            this.itemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.itemDelete.TextToControlDistance = 0;
            this.itemDelete.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.buttonEdit;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 249);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(54, 22);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(240, 27);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItemCancelar
            // 
            this.layoutControlItemCancelar.Control = this.simpleButtonCancelar;
            this.layoutControlItemCancelar.CustomizationFormText = "layoutControlItemCancelar";
            this.layoutControlItemCancelar.Location = new System.Drawing.Point(188, 276);
            this.layoutControlItemCancelar.MaxSize = new System.Drawing.Size(79, 27);
            this.layoutControlItemCancelar.MinSize = new System.Drawing.Size(79, 27);
            this.layoutControlItemCancelar.Name = "layoutControlItemCancelar";
            this.layoutControlItemCancelar.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItemCancelar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemCancelar.Text = "layoutControlItemCancelar";
            this.layoutControlItemCancelar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancelar.TextToControlDistance = 0;
            this.layoutControlItemCancelar.TextVisible = false;
            this.layoutControlItemCancelar.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItemAceptar
            // 
            this.layoutControlItemAceptar.Control = this.simpleButtonAceptar;
            this.layoutControlItemAceptar.CustomizationFormText = "layoutControlItemAceptar";
            this.layoutControlItemAceptar.Location = new System.Drawing.Point(109, 276);
            this.layoutControlItemAceptar.MaxSize = new System.Drawing.Size(79, 27);
            this.layoutControlItemAceptar.MinSize = new System.Drawing.Size(79, 27);
            this.layoutControlItemAceptar.Name = "layoutControlItemAceptar";
            this.layoutControlItemAceptar.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItemAceptar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemAceptar.Text = "layoutControlItemAceptar";
            this.layoutControlItemAceptar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAceptar.TextToControlDistance = 0;
            this.layoutControlItemAceptar.TextVisible = false;
            // 
            // emptySpaceItemBotones
            // 
            this.emptySpaceItemBotones.CustomizationFormText = "emptySpaceItemBotones";
            this.emptySpaceItemBotones.Location = new System.Drawing.Point(0, 276);
            this.emptySpaceItemBotones.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItemBotones.Name = "emptySpaceItemBotones";
            this.emptySpaceItemBotones.Size = new System.Drawing.Size(109, 27);
            this.emptySpaceItemBotones.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItemBotones.Text = "emptySpaceItemBotones";
            this.emptySpaceItemBotones.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemAyuda
            // 
            this.layoutControlItemAyuda.Control = this.buttonHelp;
            this.layoutControlItemAyuda.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemAyuda.Location = new System.Drawing.Point(267, 276);
            this.layoutControlItemAyuda.MaxSize = new System.Drawing.Size(27, 27);
            this.layoutControlItemAyuda.MinSize = new System.Drawing.Size(27, 27);
            this.layoutControlItemAyuda.Name = "layoutControlItemAyuda";
            this.layoutControlItemAyuda.Size = new System.Drawing.Size(27, 27);
            this.layoutControlItemAyuda.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemAyuda.Text = "layoutControlItemAyuda";
            this.layoutControlItemAyuda.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAyuda.TextToControlDistance = 0;
            this.layoutControlItemAyuda.TextVisible = false;
            // 
            // jalreRexErrorProvider
            // 
            this.jalreRexErrorProvider.ContainerControl = this;
            // 
            // AduManagerDialog
            // 
            this.AcceptButton = this.simpleButtonAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancelar;
            this.ClientSize = new System.Drawing.Size(314, 323);
            this.Controls.Add(this.layoutInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AduManagerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración de columnas personalizadas";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AduManagerDialog_KeyPress);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AduManagerDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.layoutInfo)).EndInit();
            this.layoutInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditView.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemColumnas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancelar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAceptar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBotones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAyuda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jalreRexErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its ContainerControl is this form, and HasErrors is the gate checked by the Add and
        /// Delete handlers.
        /// </summary>
        private JalreRexErrorProvider jalreRexErrorProvider;
        private DevExpress.XtraLayout.LayoutControl layoutInfo;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        /// <summary>
        /// Starts disabled in the designer and is enabled only by a column selection.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton buttonDelete;
        private DevExpress.XtraEditors.SimpleButton buttonAdd;
        private DevExpress.XtraEditors.ListBoxControl listBoxColumns;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditView;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditProject;
        private DevExpress.XtraLayout.LayoutControlItem itemProject;
        private DevExpress.XtraLayout.LayoutControlItem itemView;
        private DevExpress.XtraLayout.LayoutControlItem itemAdd;
        private DevExpress.XtraLayout.LayoutControlItem itemDelete;
        private DevExpress.XtraEditors.SimpleButton buttonHelp;
        private LayoutControlItem layoutControlItemAyuda;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.SimpleButton btnExpresion;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemColumnas;
        /// <summary>
        /// Receives the column and duplicate-name messages, because the list box itself is never
        /// passed to ValidateData.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit buttonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// Labeled as a close button, it carries DialogResult OK and is the AcceptButton, so Enter
        /// also closes the form with OK.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButtonAceptar;
        /// <summary>
        /// Hidden in the layout but still the CancelButton, so Escape returns Cancel through it as
        /// well as through the KeyPress handler.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancelar;
        private LayoutControlItem layoutControlItemCancelar;
        private LayoutControlItem layoutControlItemAceptar;
        private EmptySpaceItem emptySpaceItemBotones;
    }
}
