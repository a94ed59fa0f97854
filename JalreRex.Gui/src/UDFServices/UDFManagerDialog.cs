/*
 * Shows the fields of one view, calculated or standard by the Calculated flag, in a list, and
 * closes so the controller can act between shows. LoadColumns rebuilds the list and selects the
 * first item. Selecting an item sets UserDefinedField and, through SetUdfProperties, makes the
 * controller reload that field by name. Add and Delete clear both this dialog's and the
 * controller's field references. Delete also removes the field from the store through the
 * controller before dropping it from the list. The controller reopens the dialog in a loop, so
 * state kept here carries over from one show to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Presentation;

namespace JalreRex.Gui.UDFServices
{
    /// <summary>
    /// Lists the fields and closes with OK to signal Add or Edit, or Cancel to close. The controller uses
    /// UserDefinedField to tell which one it was.
    /// </summary>
    public class UDFManagerDialog : XtraForm
    {
        #region Members

        /// <summary>
        /// Written into the read-only project box on each LoadColumns call, not in the constructor.
        /// </summary>
        private string currentProject;
        private UDFManagerController _controller;
        private IUserDefinedField userDefinedField;
        /// <summary>
        /// Read and reset only by the controller; nothing in this dialog sets it.
        /// </summary>
        private bool propertiesChanged;
        /// <summary>
        /// The controller uses this flag to pick which fields to list: a field is listed when this
        /// value equals whether its FieldType is Calculated.
        /// </summary>
        public bool Calculated;
        private IContainer components;
        private JalreRexErrorProvider jalreRexErrorProvider;
        private LayoutControl layoutInfo;
        private LayoutControlGroup layoutControlGroup2;
        private SimpleButton buttonDelete;
        private SimpleButton buttonAdd;
        private ListBoxControl listBoxColumns;
        private LayoutControlItem itemView;
        private LayoutControlItem itemAdd;
        private LayoutControlItem itemDelete;
        private SimpleButton buttonHelp;
        private LayoutControlItem layoutControlItem3;
        private ImageList imageList;
        private GroupControl groupControl5;
        private SimpleButton btnExpresion;
        private LayoutControlItem layoutControlItem1;
        private EmptySpaceItem emptySpaceItem1;
        private TextEdit lookUpEditProject;
        private TextEdit lookUpEditView;
        private LayoutControlItem itemProject;
        private LabelControl labelControl1;
        private LayoutControlItem layoutControlItem2;
        private LabelControl labelControl2;
        private LayoutControlItem layoutControlItem4;
        #endregion

        #region Properties

        public UDFManagerController Controller
        {
            get { return _controller; }
            set { _controller = value; }
        }

        /// <summary>
        /// Null means the next OK is an Add; otherwise it is the field to edit.
        /// </summary>
        public IUserDefinedField UserDefinedField
        {
            get { return userDefinedField; }
            set { userDefinedField = value; }
        }

        public bool PropertiesChanged
        {
            get { return propertiesChanged; }
            set { propertiesChanged = value; }
        }

        #endregion

        #region Constructor

        public UDFManagerDialog(bool calculated, string project, string currentView)
        {
            // Creates the controls, so it must run before any control is used below.
            InitializeComponent();
            currentProject = project;
            Calculated = calculated;
            // This view name is later passed to the controller's LoadColumns when a field is
            // deleted.
            lookUpEditView.Text = currentView;

            itemView.Text = MessagesServices.GetMessageAt("m136");
            itemProject.Text = MessagesServices.GetMessageAt("m23");
            // While a field is selected, a selection change only sets a message and does not
            // reselect. Otherwise the error is cleared and the selection reloads.
            listBoxColumns.SelectedIndexChanged += (e, s) =>
            {
                if (UserDefinedField != null && UserDefinedField.UdfData != null)
                    jalreRexErrorProvider.SetError(listBoxColumns, MessagesServices.GetMessageAt("m70"));
                else
                {
                    jalreRexErrorProvider.SetError(listBoxColumns, null);
                    ListBoxColumnsSelectedValueChanged(null, null);
                }
                
            };

            listBoxColumns.KeyPress +=
                (sender, e) =>
                {
                    // Enter (char 13) acts like a double-click.
                    if (e.KeyChar == 13) ListBoxColumnsDoubleClick(null, null);
                };

            // Close returns Cancel, so the controller's ShowEditUDFDialog call opens no edit or
            // add dialog.
            btnExpresion.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            // These click handlers are attached here; the list's DoubleClick is attached in
            // InitializeComponent.
            buttonAdd.Click += ButtonAddClick;
            buttonDelete.Click += ButtonDeleteClick;

            buttonAdd.Text = MessagesServices.GetMessageAt("m65");
            buttonDelete.Text = MessagesServices.GetMessageAt("m64");

            groupControl5.Text = MessagesServices.GetMessageAt("m10");

            layoutInfo.OptionsView.AllowHotTrack = false;
            layoutControlGroup2.GroupBordersVisible = false;
            // Escape closes with Cancel; KeyPreview lets the form see the key first.
            KeyUp += (s, e) => { if (e.KeyData == Keys.Escape) { DialogResult = DialogResult.Cancel; Close();} };
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Called again by the controller after each add or update, with the same list object.
        /// </summary>
        public void LoadColumns(IList<IUserDefinedField> columns)
        {
            // An empty list triggers Add at once, in either mode.
            if (Calculated && columns.Count == 0)
            {
                //No se han definido campos calculados, proceda a definir uno
                ButtonAddClick(this, new EventArgs());
            }

            if (Calculated == false && columns.Count == 0)
            {
                //no hay campos estándar aun por seleccionar, proceda a definir uno
                ButtonAddClick(this, new EventArgs());
            }

            // The list is cleared and refilled on every call, so an updated field is redrawn from
            // its current object.
            lookUpEditProject.Text = currentProject;
            listBoxColumns.Items.Clear();

            foreach (IUserDefinedField field in columns)
                listBoxColumns.Items.Add(field);

            // Selecting the first item sets UserDefinedField, so the next OK edits that field.
            if (listBoxColumns.Items.Count > 0)
                listBoxColumns.SelectedIndex = 0;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Needs the selected item's UdfData to be non-null, because its Name is read. The
        /// controller's LoadUDFProperties replaces the controller's field with the stored copy
        /// found by that name; its return value is not used here.
        /// </summary>
        private void SetUdfProperties()
        {
            if (listBoxColumns.SelectedItem == null)
                return;
            userDefinedField = (IUserDefinedField)listBoxColumns.SelectedItem;
            bool properties = _controller.LoadUDFProperties(userDefinedField.UdfData.Name);
        }

        #endregion

        #region Events Invocation
        /// <summary>
        /// Also run from LoadColumns when the list is empty. Setting DialogResult and calling Close
        /// makes the controller's ShowDialog loop treat this as OK.
        /// </summary>
        private void ButtonAddClick(object sender, EventArgs e)
        {
            // Clears both references so the controller treats the next OK as an add.
            userDefinedField = _controller.UserDefinedField = null;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ListBoxColumnsDoubleClick(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected, so the dialog stays open and nothing
            // changes.
            if (listBoxColumns.SelectedIndex == -1) return;
            SetUdfProperties();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ButtonDeleteClick(object sender, EventArgs e)
        {
            // Without a selection, nothing is deleted.
            if (listBoxColumns.SelectedIndex == -1) return;

            // The as cast yields null for an item that is not a field, and then nothing happens.
            IUserDefinedField udf = listBoxColumns.SelectedItem as IUserDefinedField;
            if (udf != null)
            {
                // Deleted from the store and the view's columns are reloaded before the item
                // leaves the list.
                _controller.DeleteUserDefinedField(udf);
                // With both references cleared, a later OK counts as an Add unless another item is
                // selected first.
                userDefinedField = _controller.UserDefinedField = null;
                _controller.LoadColumns(lookUpEditView.Text);
                listBoxColumns.Items.Remove(udf);
            }
        }

        /// <summary>
        /// Reached from the SelectedIndexChanged handler only when no field with UdfData is
        /// currently held.
        /// </summary>
        private void ListBoxColumnsSelectedValueChanged(object sender, EventArgs e)
        {
            SetUdfProperties();
        }

        /// <summary>
        /// Attached to KeyPress but empty; Escape is handled in the constructor's KeyUp handler.
        /// </summary>
        private void UDFManagerDialogKeyPress(object sender, KeyPressEventArgs e)
        {
        }

        #endregion 

        /// <summary>
        /// The image list was created with the components container, so disposing the container
        /// disposes it too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and the layout. The constructor later overwrites the Add, Delete,
        /// view, project and group captions with message strings.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            jalreRexErrorProvider = new JalreRexErrorProvider();
            layoutInfo = new LayoutControl();
            layoutControlGroup2 = new LayoutControlGroup();
            buttonDelete = new SimpleButton();
            buttonAdd = new SimpleButton();
            listBoxColumns = new ListBoxControl();
            itemView = new LayoutControlItem();
            itemAdd = new LayoutControlItem();
            itemDelete = new LayoutControlItem();
            buttonHelp = new SimpleButton();
            layoutControlItem3 = new LayoutControlItem();
            imageList = new ImageList(components);
            groupControl5 = new GroupControl();
            btnExpresion = new SimpleButton();
            layoutControlItem1 = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            lookUpEditProject = new TextEdit();
            lookUpEditView = new TextEdit();
            itemProject = new LayoutControlItem();
            labelControl1 = new LabelControl();
            layoutControlItem2 = new LayoutControlItem();
            labelControl2 = new LabelControl();
            layoutControlItem4 = new LayoutControlItem();
            layoutInfo.SuspendLayout();
            groupControl5.SuspendLayout();
            SuspendLayout();

            layoutInfo.Controls.Add(labelControl1);
            layoutInfo.Controls.Add(lookUpEditProject);
            layoutInfo.Controls.Add(labelControl2);
            layoutInfo.Controls.Add(lookUpEditView);
            layoutInfo.Controls.Add(groupControl5);
            layoutInfo.Controls.Add(buttonAdd);
            layoutInfo.Controls.Add(buttonDelete);
            layoutInfo.Controls.Add(buttonHelp);
            layoutInfo.Dock = DockStyle.Fill;
            layoutInfo.Name = "layoutInfo";
            layoutInfo.Root = layoutControlGroup2;

            labelControl1.Name = "labelControl1";
            labelControl2.Name = "labelControl2";
            lookUpEditProject.Name = "lookUpEditProject";
            lookUpEditProject.Properties.ReadOnly = true;
            lookUpEditView.Name = "lookUpEditView";
            lookUpEditView.Properties.ReadOnly = true;

            groupControl5.Controls.Add(listBoxColumns);
            groupControl5.Controls.Add(btnExpresion);
            groupControl5.Name = "groupControl5";
            listBoxColumns.Dock = DockStyle.Fill;
            listBoxColumns.Name = "listBoxColumns";
            listBoxColumns.DoubleClick += ListBoxColumnsDoubleClick;
            btnExpresion.Dock = DockStyle.Bottom;
            btnExpresion.Name = "btnExpresion";
            btnExpresion.Text = "Close";

            buttonAdd.Name = "buttonAdd";
            buttonDelete.Name = "buttonDelete";
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Text = "Help";

            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.TextVisible = false;
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[]
                                                   {
                                                       layoutControlItem2,
                                                       itemProject,
                                                       layoutControlItem4,
                                                       itemView,
                                                       layoutControlItem1,
                                                       itemAdd,
                                                       itemDelete,
                                                       emptySpaceItem1,
                                                       layoutControlItem3
                                                   });

            layoutControlItem2.Control = labelControl1;
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.TextVisible = false;
            itemProject.Control = lookUpEditProject;
            itemProject.Name = "itemProject";
            layoutControlItem4.Control = labelControl2;
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.TextVisible = false;
            itemView.Control = lookUpEditView;
            itemView.Name = "itemView";
            layoutControlItem1.Control = groupControl5;
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextVisible = false;
            itemAdd.Control = buttonAdd;
            itemAdd.Name = "itemAdd";
            itemAdd.TextVisible = false;
            itemDelete.Control = buttonDelete;
            itemDelete.Name = "itemDelete";
            itemDelete.TextVisible = false;
            emptySpaceItem1.Name = "emptySpaceItem1";
            layoutControlItem3.Control = buttonHelp;
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.TextVisible = false;

            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(16, 16);

            jalreRexErrorProvider.ContainerControl = this;

            ClientSize = new Size(420, 480);
            Controls.Add(layoutInfo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UDFManagerDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Fields";
            KeyPress += UDFManagerDialogKeyPress;
            groupControl5.ResumeLayout(false);
            layoutInfo.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
