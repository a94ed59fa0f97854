/*
 * A user control that edits one column's name, description, comment, type, length and format
 * string, and records an error per editor in one shared error provider. Change handlers are
 * attached only when the control loads; each one turns an emptied value into null and flags its
 * editor when the text is empty. Initialize fills the type list and disables the editors.
 * LoadAduInfo or LoadUserDefinedField then fills them, and FillAduInfo or FillUserDefinedField
 * reads them back, the latter only when ValidateAllData leaves no error. A type change raises
 * TypeEditorSelectedValueChanged, and both load methods raise typeChanged, so the hosting form can
 * react.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

using JalreRex.Data.Services.UserDefinedFields;
using EditColumnController = JalreRex.Windows.UserInterfaceControls.AduService.EditColumnController;
using DataTypeInfo = JalreRex.Windows.UserInterfaceControls.AduService.DataTypeInfo;
using System.Collections.Generic;

namespace JalreRex.Gui.UDFServices
{
    [ToolboxItem(true)]
    public partial class EditColumnSmartPart : XtraUserControl
    {
        #region Members
        /// <summary>
        /// Type the column's expression must return. ValidateType compares the selected type's name
        /// against it, and a null value skips that comparison.
        /// </summary>
        private Type returnType;
        /// <summary>
        /// ValidateAllData asks this controller for the name rule, so it must be set before
        /// validation runs.
        /// </summary>
        private EditColumnController _controller;
        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private TextEdit textName;
        private LayoutControlItem itemName;
        private MemoExEdit memoComment;
        private MemoExEdit memoDescription;
        private LayoutControlItem itemDescription;
        private LayoutControlItem layoutControlItem2;
        private LookUpEdit lookUpEditType;
        private LayoutControlItem itemType;
        private SpinEdit spinLenght;
        private LayoutControlItem layoutControlItem4;
        /// <summary>
        /// Holds the error text per editor. Its HasErrors decides the result of ValidateAllData and
        /// whether FillUserDefinedField returns anything.
        /// </summary>
        private JalreRexErrorProvider jalreRexErrorProvider;
        private ComboBoxEdit comboBoxEditFormatString;
        private LayoutControlItem layoutControlItemFormatString;
        #endregion

        #region Events
        /// <summary>
        /// Raised after the type editor's value changes, with that editor's EditValue as sender.
        /// </summary>
        public event EventHandler TypeEditorSelectedValueChanged;
        /// <summary>
        /// Raised by both load methods, with the type editor's EditValue as sender and null
        /// arguments.
        /// </summary>
        public event EventHandler typeChanged;
        #endregion

        #region PublicMethod

        public EditColumnController Controller
        {
            get { return _controller; }
            set { _controller = value; }
        }

        public Type ReturnType
        {
            get { return returnType; }
            set { returnType = value; }
        }
        #endregion

        /// <summary>
        /// Handlers are attached in Load rather than here, so values written into the editors
        /// before the first Load are neither normalized nor validated.
        /// </summary>
        public EditColumnSmartPart()
        {
            InitializeComponent();

            //Interconexión de eventos y sus respectivos metodos.
            Load += (o, e) =>
                    {
                        textName.EditValueChanged += TextNameEditValueChanged;
                        memoDescription.EditValueChanged += MemoDescriptionEditValueChanged;
                        memoComment.EditValueChanged += MemoCommentEditValueChanged;
                        lookUpEditType.EditValueChanged += LookUpEditTypeEditValueChanged;
                        spinLenght.EditValueChanged += SpinEdit1EditValueChanged;
                        spinLenght.KeyUp +=(sender, key) => FuncKeyArg.IgnoreFunKeys(key);
                        comboBoxEditFormatString.EditValueChanged += (s, args) => Leaving();
                        // The error text includes the rejected value, and the exception mode is
                        // set to Ignore instead of the editor's default handling.
                        comboBoxEditFormatString.InvalidValue += (s, args) => { args.ErrorText = $"{args.Value} is not a valid format string value. It should either match xx, is currency, is datetime, time24 or short/long date or time."; args.ExceptionMode = ExceptionMode.Ignore; };
                    };

            // Every column of the column type table in udfData is made writable, whatever its
            // schema set.
            foreach (DataColumn column in udfData.columnTypeTable.Columns)
                column.ReadOnly = false;
        }

        /// <summary>
        /// Runs on each format string change. An empty string becomes null, and the editor is then
        /// flagged with the m42 message when its text is empty.
        /// </summary>
        void Leaving()
        {
            //if user clear the memo field we want to set it to null
            if (string.IsNullOrEmpty(comboBoxEditFormatString.EditValue as string))
                comboBoxEditFormatString.EditValue = null;
            ValidateData(comboBoxEditFormatString, MessagesServices.GetMessageAt("m42"));
        }

        /// <summary>
        /// Uses the same null-for-empty rule as Leaving. ValidateAllData later checks the name with
        /// the controller's rule instead of this emptiness test.
        /// </summary>
        private void TextNameEditValueChanged(object sender, EventArgs e)
        {
            //if user clear the memo field we want to set it to null
            if (string.IsNullOrEmpty(textName.EditValue as string))
                textName.EditValue = null;
            ValidateData(textName, MessagesServices.GetMessageAt("m13"));
        }

        /// <summary>
        /// Tests Text rather than EditValue, so a memo that shows nothing is set to null whatever
        /// type its EditValue holds.
        /// </summary>
        private void MemoDescriptionEditValueChanged(object sender, EventArgs e)
        {
            //if user clear the memo field we want to set it to null
            if (string.IsNullOrEmpty(memoDescription.Text))
                memoDescription.EditValue = null;
            ValidateData(memoDescription, MessagesServices.GetMessageAt("m15"));
        }

        private void MemoCommentEditValueChanged(object sender, EventArgs e)
        {
            //if user clear the memo field we want to set it to null
            if (string.IsNullOrEmpty(memoComment.Text))
                memoComment.EditValue = null;
            ValidateData(memoComment, MessagesServices.GetMessageAt("m15"));
        }

        /// <summary>
        /// Validates first, then raises TypeEditorSelectedValueChanged with null arguments.
        /// </summary>
        private void LookUpEditTypeEditValueChanged(object sender, EventArgs e)
        {
            ValidateData(lookUpEditType, MessagesServices.GetMessageAt("m15"));
            OnTypeChanged(null);
        }

        /// <summary>
        /// Caps the length at the selected type's maximum. With a maximum of 50, typing 80 resets
        /// the value to 50, which raises this handler again; on that pass 50 is not above 50, so
        /// the value is only validated.
        /// </summary>
        private void SpinEdit1EditValueChanged(object sender, EventArgs e)
        {
            // Nothing happens while the control is disposed, has no handle or is hidden.
            if (IsDisposed || !IsHandleCreated || !Visible)
                return;
            Int32 editValue;
            // A value that does not parse as Int32 is neither capped nor validated. With no type
            // selected, the value is only validated.
            if (Int32.TryParse(spinLenght.EditValue.ToString(), out editValue))
                if (lookUpEditType.EditValue != null &&
                    editValue > DataTypeConvert.GetMaximum(lookUpEditType.EditValue.ToString()))
                    spinLenght.EditValue = DataTypeConvert.GetMaximum(lookUpEditType.EditValue.ToString());
                else
                    ValidateData(spinLenght, MessagesServices.GetMessageAt("m28"));
        }

        protected virtual void OnTypeChanged(EventArgs e)
        {
            TypeEditorSelectedValueChanged?.Invoke(lookUpEditType.EditValue, e);
        }

        /// <summary>
        /// Sets the error to message when the control's Text is empty and clears it otherwise, so
        /// only emptiness is checked here.
        /// </summary>
        private void ValidateData(Control control, string message)
        {
            jalreRexErrorProvider.SetError(control, string.IsNullOrEmpty(control.Text) ? message : null);
        }

        /// <summary>
        /// The description is shown and the type name is stored, so EditValue holds the type's name. The first
        /// generated column is sorted ascending.
        /// </summary>
        private void LoadTypesList(List<DataTypeInfo> types)
        {
            lookUpEditType.Properties.DataSource = types;
            lookUpEditType.Properties.DisplayMember = "DisplayName";
            lookUpEditType.Properties.ValueMember = "TypeName";
            lookUpEditType.Properties.PopulateColumns();
            LookUpColumnInfo column0 = lookUpEditType.Properties.Columns[0];
            column0.SortOrder = ColumnSortOrder.Ascending;
        }

        /// <summary>
        /// The format string editor is left enabled. EnableEditors reopens the same five editors.
        /// </summary>
        private void DisableEditors()
        {
            //DesHabilitar Campos
            memoComment.Enabled = false;
            memoDescription.Enabled = false;
            lookUpEditType.Enabled = false;
            textName.Enabled = false;
            spinLenght.Enabled = false;
        }

        #region Public Methods

        /// <summary>
        /// Overridden Method which validates if the selected type is contained in the avaiable types.
        /// </summary>
        /// <returns>Returns if is valid or not.</returns>
        public bool ValidateType()
        {
            // With no type selected there is nothing to compare: the type is not valid.
            if (lookUpEditType.EditValue == null)
                return false;
            string message = MessagesServices.GetExceptionAt("ex4");
            // For a generic type the first generic argument's name is compared. A type that maps
            // to Nullable<Int32> therefore compares as Int32 and matches a ReturnType of Int32.
            Type typeTmp = DataTypeConvert.GetType(lookUpEditType.EditValue.ToString());
            string tmpReturnType =
                typeTmp.IsGenericType
                    ? typeTmp.GetGenericArguments()[0].Name
                    : typeTmp.Name;
            //Se valida que el tipo retornado por la Expresion es igual al tipo seleccionado.
            if (ReturnType != null && tmpReturnType != ReturnType.Name)
            {
                // The ex4 text is formatted with the expected type's name and shown in a message
                // box before false is returned.
                string str = string.Format(message, ReturnType.Name);
                XtraMessageBox.Show(str, Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        ///   Overridden Method which validates all the editors in the control.
        /// </summary>
        /// <returns> Returns if is valid or not.</returns>
        public bool ValidateAllData()
        {
            // Every editor is checked before HasErrors is read, so all errors show at once instead
            // of stopping at the first.
            ValidateData(lookUpEditType, MessagesServices.GetMessageAt("m15"));
            // The name takes its controller's rule and message (not empty, no special characters).
            jalreRexErrorProvider.SetError(textName, Controller.ValidateName(textName.Text));
            ValidateData(memoDescription, MessagesServices.GetMessageAt("m15"));
            ValidateData(memoComment, MessagesServices.GetMessageAt("m15"));
            ValidateData(spinLenght, MessagesServices.GetMessageAt("m28"));
            ValidateData(comboBoxEditFormatString, MessagesServices.GetMessageAt("m42"));

            return !jalreRexErrorProvider.HasErrors;
        }

        /// <summary>
        /// Binds the editors through udfDataBindingSource to the field's UdfData and keeps that
        /// object in udfData. A null field throws, with the ex20 text passed as the exception's
        /// parameter name.
        /// </summary>
        public void LoadUserDefinedField(IUserDefinedField userDefinedField)
        {
            if (userDefinedField == null)
                throw new ArgumentNullException(MessagesServices.GetExceptionAt("ex20"));
            udfDataBindingSource.DataSource = userDefinedField.UdfData;
            udfData = userDefinedField.UdfData;
            typeChanged?.Invoke(lookUpEditType.EditValue, null);
        }

        /// <summary>
        /// Validates all editors first. It returns null on any error or when the binding source's
        /// current item is not a UdfData; otherwise it returns that UdfData.
        /// </summary>
        internal IUserDefinedField FillUserDefinedField()
        {
            ValidateAllData();
            return
                jalreRexErrorProvider.HasErrors
                    ? null
                    : ((BindingSource)udfDataBindingSource).Current is UdfData
                          ? ((BindingSource)udfDataBindingSource).Current as UdfData
                          : null;
        }

        /// <summary>
        /// If the type list fails to load, DisableEditors is skipped. The exception is published
        /// and a message box is shown.
        /// </summary>
        internal void Initialize()
        {
            try
            {
                List<DataTypeInfo> lstTypes = DataTypeConvert.GetAvaiableTypes();
                LoadTypesList(lstTypes);
                DisableEditors();
            }
            catch (Exception e)
            {
                ExceptionsService.PublishException(e);
                XtraMessageBox.Show(MessagesServices.GetExceptionAt("ex189"), Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the editors that Initialize closed, for a column to be defined.
        /// </summary>
        internal void EnableEditors()
        {
            memoComment.Enabled = memoDescription.Enabled = lookUpEditType.Enabled = textName.Enabled = spinLenght.Enabled = true;
        }

        /// <summary>
        /// Loads a user-defined column (ADU) into the editors; FillAduInfo writes the edits back
        /// into it. A stored column keeps its type and length: its database column is made.
        /// </summary>
        public void LoadAduInfo(JalreRex.Commons.Services.Adu.Interfaces.IAduInfo aduInfo)
        {
            if (aduInfo == null)
                throw new ArgumentNullException("aduInfo");
            // Kept so that FillAduInfo writes into the same object.
            this.aduInfo = aduInfo;
            textName.EditValue = aduInfo.DisplayName;
            memoDescription.EditValue = aduInfo.Description;
            memoComment.EditValue = aduInfo.Comment;
            lookUpEditType.EditValue = aduInfo.DomainDataType;
            int length;
            // A length that does not parse as an integer leaves the spin editor's previous value.
            if (Int32.TryParse(aduInfo.Length, out length))
                spinLenght.EditValue = length;
            // Type and length are editable only for a calculated column.
            lookUpEditType.Enabled = spinLenght.Enabled = aduInfo.IsCalculated;
            typeChanged?.Invoke(lookUpEditType.EditValue, null);
        }

        /// <summary>
        /// The loaded column, or a new one (its field name is given when it is stored), with the
        /// editors' values.
        /// </summary>
        internal JalreRex.Commons.Services.Adu.Interfaces.IAduInfo FillAduInfo()
        {
            // With no loaded column, each call creates a new AduInfo.
            JalreRex.Commons.Services.Adu.Interfaces.IAduInfo info = aduInfo ?? new JalreRex.Commons.Services.Adu.AduInfo();
            info.DisplayName = textName.EditValue as string;
            info.Description = memoDescription.EditValue as string;
            info.Comment = memoComment.EditValue as string;
            // The as string cast gives null for a non-string EditValue.
            info.DomainDataType = lookUpEditType.EditValue as string;
            // Length is stored as text and is null when the spin editor is empty.
            info.Length = spinLenght.EditValue == null ? null : spinLenght.EditValue.ToString();
            return info;
        }

        /// <summary>
        /// The column last passed to LoadAduInfo. It is null until then.
        /// </summary>
        private JalreRex.Commons.Services.Adu.Interfaces.IAduInfo aduInfo;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places six editors in one group, each under a labelled item. The length editor accepts
        /// only whole numbers from 0 upward.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutControl1 = new LayoutControl();
            textName = new TextEdit();
            memoComment = new MemoExEdit();
            memoDescription = new MemoExEdit();
            lookUpEditType = new LookUpEdit();
            spinLenght = new SpinEdit();
            comboBoxEditFormatString = new ComboBoxEdit();
            layoutControlGroup1 = new LayoutControlGroup();
            itemName = new LayoutControlItem();
            itemDescription = new LayoutControlItem();
            layoutControlItem2 = new LayoutControlItem();
            itemType = new LayoutControlItem();
            layoutControlItem4 = new LayoutControlItem();
            layoutControlItemFormatString = new LayoutControlItem();
            jalreRexErrorProvider = new JalreRexErrorProvider();
            layoutControl1.SuspendLayout();
            SuspendLayout();

            layoutControl1.Controls.Add(textName);
            layoutControl1.Controls.Add(memoDescription);
            layoutControl1.Controls.Add(memoComment);
            layoutControl1.Controls.Add(lookUpEditType);
            layoutControl1.Controls.Add(spinLenght);
            layoutControl1.Controls.Add(comboBoxEditFormatString);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;

            textName.Name = "textName";
            memoDescription.Name = "memoDescription";
            memoComment.Name = "memoComment";
            lookUpEditType.Name = "lookUpEditType";
            spinLenght.Name = "spinLenght";
            spinLenght.Properties.IsFloatValue = false;
            spinLenght.Properties.MinValue = 0;
            comboBoxEditFormatString.Name = "comboBoxEditFormatString";

            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
                                                   {
                                                       itemName,
                                                       itemDescription,
                                                       layoutControlItem2,
                                                       itemType,
                                                       layoutControlItem4,
                                                       layoutControlItemFormatString
                                                   });

            itemName.Control = textName;
            itemName.Name = "itemName";
            itemName.Text = "Name";
            itemDescription.Control = memoDescription;
            itemDescription.Name = "itemDescription";
            itemDescription.Text = "Description";
            layoutControlItem2.Control = memoComment;
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Text = "Comment";
            itemType.Control = lookUpEditType;
            itemType.Name = "itemType";
            itemType.Text = "Type";
            layoutControlItem4.Control = spinLenght;
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Text = "Length";
            layoutControlItemFormatString.Control = comboBoxEditFormatString;
            layoutControlItemFormatString.Name = "layoutControlItemFormatString";
            layoutControlItemFormatString.Text = "Format";

            jalreRexErrorProvider.ContainerControl = this;

            Controls.Add(layoutControl1);
            Name = "EditColumnSmartPart";
            Size = new Size(420, 230);
            layoutControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
