/*
 * A modal form that edits a user-defined field. It holds an EditColumnSmartPart for the column, a
 * formula editor, a restrict formula editor and a Summarize check box. The caller sets Controller,
 * calls InitializeEditSmartPart and then LoadUserDefinedField, which edits the result of the
 * field's Clone(). On OK, a standard field is only checked by the smart part. A calculated field
 * also has its formulas written to that object and checked through the controller, followed by a
 * type check. Type changes in the smart part reset the expected return type and recheck the
 * restrict formula.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using JalreRex.Data.Services.UserDefinedFields;


namespace JalreRex.Gui.UDFServices
{
    public class EditUDFDialog : XtraForm
    {
        #region Fields

        /// <summary>
        /// True for a calculated field. It keeps the formula editor and Summarize group and selects
        /// the longer OK path.
        /// </summary>
        private bool isCalculated;
        /// <summary>
        /// Decides whether the Summarize check box is enabled.
        /// </summary>
        private bool allowSummarizing;
        private bool summarize;
        private EditUDFController _controller;
        /// <summary>
        /// The object being edited. Without it, IsNumericFieldType and CanRestrictExpression read
        /// the controller's field instead.
        /// </summary>
        private IUserDefinedField udf;
        private IContainer components;
        private LayoutControlItem itemProperties;
        private LayoutControl layoutProperties;
        private LayoutControlGroup layoutControlGroup1;
        private JalreRexErrorProvider jalreRexErrorProvider;
        private SimpleButton buttonOk;
        private SimpleButton buttonCancel;
        private SimpleButton buttonHelp;
        private LayoutControlGroup layoutControlGroupSumatoria;
        private GroupControl groupControlColumna;
        private EditColumnSmartPart editColumnSmartPart;
        private LayoutControlItem layoutControlItemColumna;
        private GroupControl groupControl1;
        private LayoutControlItem layoutControlItemFormula;
        private ButtonEdit buttonEditFormula;
        private GroupControl groupControl2;
        private ButtonEdit buttonEditRestrictFormula;
        private CheckEdit checkEditSumarize;
        private LayoutControlItem layoutControlItemSumatoria;
        private GroupControl groupControlBotones;
        private LayoutControlItem layoutControlItemBotones;
        #endregion

        #region Propieties
        public EditUDFController Controller
        {
            get { return _controller; }
            set { _controller = value; }
        }
        public IUserDefinedField UserDefinedField
        {
            get { return udf; }
            set { udf = value; }
        }
        #endregion
        #region Events
        ///<summary>
        /// Constructor.
        ///</summary>
        public EditUDFDialog(bool calculated, bool summarizing)
        {
            InitializeComponent();
            isCalculated = calculated;
            allowSummarizing = summarizing;
        }
        #endregion
        #region Public Methods
        ///<summary>
        ///Shows and edit a Udf, this control only edits the  name, comment and header.
        ///</summary>
        public void InitializeEditSmartPart()
        {
            layoutControlItemColumna.Control = editColumnSmartPart;
            editColumnSmartPart.Initialize();
            // The same handler serves the load event and the type editor event.
            editColumnSmartPart.typeChanged += TypeComboEditTypeChanged;
            editColumnSmartPart.TypeEditorSelectedValueChanged += TypeComboEditTypeChanged;
            checkEditSumarize.CheckedChanged += CheckEditSumarizeCheckedChanged;
            groupControl2.Text = MessagesServices.GetMessageAt("m44");
            buttonEditRestrictFormula.Text = string.Empty;
            buttonEditRestrictFormula.ErrorText = "";
            groupControl1.Text = MessagesServices.GetMessageAt("m24");
            buttonEditFormula.Text = string.Empty;
            buttonEditFormula.ErrorText = "";
            // The buttons are reset to the single button that opens the expression editor.
            buttonEditFormula.Properties.Buttons.Clear();
            buttonEditFormula.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            // A standard field has no formula, so its layout item is removed rather than hidden.
            if (!isCalculated)
            {
                //We remove the formula control from the control tree.
                layoutProperties.Items.Remove(layoutControlItemFormula);
            }
            // Must run after the caller has set Controller, because it passes the controller on to
            // the smart part.
            SetStartProperties();
        }

        ///<summary>
        ///Cargue las propiedades de un Udf
        ///</summary>
        public void LoadUserDefinedField(IUserDefinedField userDefinedField, string formula, string restrictFormula)
        {
            //Si la instancia udf es nula se retorna porque significa que se
            //desea que en el SmartPart se la un Udf nuevo.
            if (userDefinedField == null)
                return;

            //Inicializamos un nuevo UserDefinedField, mediante una copia del objeto recibido por el Controlador.
            udf = userDefinedField.Clone();
            // The handlers are detached while the field and check box are loaded, so loading does
            // not run TypeComboEditTypeChanged or CheckEditSumarizeCheckedChanged. They are
            // attached again below.
            editColumnSmartPart.typeChanged -= TypeComboEditTypeChanged;
            editColumnSmartPart.TypeEditorSelectedValueChanged -= TypeComboEditTypeChanged;
            checkEditSumarize.CheckedChanged -= CheckEditSumarizeCheckedChanged;
            editColumnSmartPart.LoadUserDefinedField(udf);
            // Only an NHibernateUserDefinedField carries Aggregatable. For other kinds the check
            // box keeps its state.
            NHibernateUserDefinedField nhUdf = udf as NHibernateUserDefinedField;
            if (nhUdf != null)
            {
                summarize = nhUdf.Aggregatable;
                checkEditSumarize.Checked = summarize;
            }
            editColumnSmartPart.typeChanged += TypeComboEditTypeChanged;
            editColumnSmartPart.TypeEditorSelectedValueChanged += TypeComboEditTypeChanged;
            checkEditSumarize.CheckedChanged += CheckEditSumarizeCheckedChanged;
            buttonEditFormula.Text = formula;
            // The restrict formula editor is enabled for a logical field or when Summarize is
            // checked. A stored restrict formula is shown only in that case.
            bool canRestrictExpression =  CanRestrictExpression();
            buttonEditRestrictFormula.Enabled = canRestrictExpression;
            if (canRestrictExpression && restrictFormula != null)
            {
                buttonEditRestrictFormula.Text =restrictFormula;
            }

            //We hide the "Sumarize" Control If the udf is not Calculated.
            layoutControlGroupSumatoria.Visibility = (isCalculated) ? LayoutVisibility.Always : LayoutVisibility.Never;
        }
        #endregion

        #region Private Methods

        private void SetStartProperties()
        {
            editColumnSmartPart.Controller = _controller;
            layoutControlGroupSumatoria.Visibility = (isCalculated)
                                                         ? LayoutVisibility.Always
                                                         : LayoutVisibility.Never;
            checkEditSumarize.Enabled = allowSummarizing;
        }

        /// <summary>
        /// The form closes with OK only after every check passes. Any failed check returns and
        /// leaves the form open.
        /// </summary>
        private void ButtonOkClick(object sender, EventArgs e)
        {
            //Si el campo es un campo estándar se retorna un valor verdadero
            if (!isCalculated)
            {
                //Se valida en la interface del control
                if (!editColumnSmartPart.ValidateAllData())
                    return;
                DialogResult = DialogResult.OK;
                Close();
            }
                //Se realizan validaciones del tipo de datos y de la expresión.
            else if (isCalculated && editColumnSmartPart.ValidateAllData())
            {
                // An unaggregated field loses its summary expression.
                NHibernateUserDefinedField nhudf = udf as NHibernateUserDefinedField;
                if (nhudf != null)
                {
                    nhudf.Aggregatable = checkEditSumarize.Checked;
                    if (!nhudf.Aggregatable) nhudf.SummaryExpression = null;
                }
                // Formulas are written into the edited object before they are validated, so a
                // failed check leaves them set on it.
                udf.SetFormula(buttonEditFormula.Text.Trim());
                // When restriction does not apply, the restrict formula is set to null.
                udf.SetRestrictFormula(CanRestrictExpression() ? buttonEditRestrictFormula.Text.Trim(): null);
                ValidateFormula(buttonEditFormula, MessagesServices.GetMessageAt("m24"));
                if (jalreRexErrorProvider.HasErrors )
                    return;
                // The restrict formula is checked only after the main formula passed, and only
                // when restriction applies.
                if (CanRestrictExpression())
                    ValidateFormula(buttonEditRestrictFormula,MessagesServices.GetMessageAt("m462"));
                if (jalreRexErrorProvider.HasErrors)
                    return;

                // The type check comes last and shows its own message box on a mismatch.
                if (!editColumnSmartPart.ValidateType())
                    return;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The controller returns non-empty text for an invalid formula. That text is inserted into
        /// message with string.Format, and an empty result clears the editor's error.
        /// </summary>
        private void ValidateFormula(ButtonEdit buttonFormula, string message)
        {
            string validateFormulaResult = _controller.ValidateFormula(buttonFormula.EditValue as string);
            jalreRexErrorProvider.SetError(buttonFormula,
                                          string.IsNullOrEmpty(validateFormulaResult)
                                              ? null
                                              : string.Format(message, validateFormulaResult));
        }




        /// <summary>
        /// Opens the expression editor for the formula with the smart part's ReturnType. When
        /// restriction applies, it then opens the editor for the restrict formula with bool as the
        /// expected type.
        /// </summary>
        private void ButtonEditFormulaButtonClick(object sender, ButtonPressedEventArgs e)
        {
            buttonEditFormula.EditValue = _controller.ShowExpressionsDialog(buttonEditFormula.EditValue as string,this.editColumnSmartPart.ReturnType);
                

            if (CanRestrictExpression())
                buttonEditRestrictFormula.EditValue = _controller.ShowExpressionsDialog(buttonEditRestrictFormula.EditValue as string, typeof(bool));
                

        }

        /// <summary>
        /// A restrict formula is always edited as a bool expression.
        /// </summary>
        private void ButtonEditRestrictFormulaButtonClick(object sender, ButtonPressedEventArgs e)
        {
           
                buttonEditRestrictFormula.EditValue = _controller.ShowExpressionsDialog(buttonEditRestrictFormula.EditValue as string, typeof(bool));

        }


        /// <summary>
        /// For a calculated field, the Summarize item is shown only when the field type is numeric.
        /// </summary>
        private void ValidateType()
        {
            if (!isCalculated)
                return;
            layoutControlItemSumatoria.Visibility = IsNumericFieldType()
                                                        ? LayoutVisibility.Always
                                                        : LayoutVisibility.Never;
        }

        /// <summary>
        /// The restrict formula group is shown or hidden with the check box.
        /// </summary>
        private void CheckEditSumarizeCheckedChanged(object sender, EventArgs e)
        {
            groupControl2.Visible = checkEditSumarize.Checked;
            summarize = checkEditSumarize.Checked;
        }

        /// <summary>
        /// ReturnType becomes null for a calculated field and bool otherwise. It then becomes int
        /// whenever utilForm.GetRepositoryEdit finds a SpinEdit among the smart part's controls.
        /// </summary>
        private void TypeComboEditTypeChanged(object sender, EventArgs e)
        {
            editColumnSmartPart.ReturnType = isCalculated ? null : typeof(bool);
            SpinEdit editor = (SpinEdit)(utilForm.GetRepositoryEdit(editColumnSmartPart.Controls, typeof(SpinEdit)));
            if (editor != null)
                this.editColumnSmartPart.ReturnType = typeof(int);
            ValidateType();

            // depemnding on the new type' need to summarize we may hide the sum field
            if (!groupControl2.Visible) buttonEditRestrictFormula.EditValue = null;
            // Revalidated on every type change, so the restrict editor's error follows the current
            // state.
            ValidateFormula(buttonEditRestrictFormula, MessagesServices.GetMessageAt("m462"));
        }

        private bool IsNumericFieldType()
        {
            // Reads the type from the dialog's clone, which the editors change; the controller's
            // field is used only when no clone is loaded.
            return DataTypeConvert.GetFieldType(udf != null ? udf.UdfData.Type : _controller.UserDefinedField.UdfData.Type).Equals(FieldType.Numeric);
        }

        /// <summary>
        /// True for a logical field or while Summarize is checked. It is evaluated on each call, so
        /// it follows the check box.
        /// </summary>
        private bool CanRestrictExpression()
        {
            return DataTypeConvert.GetFieldType(udf != null ? udf.UdfData.Type : _controller.UserDefinedField.UdfData.Type).Equals(FieldType.Logical) || checkEditSumarize.Checked;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel sets DialogResult.Cancel by itself, while OK closes the form only through
        /// ButtonOkClick.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutProperties = new LayoutControl();
            layoutControlGroup1 = new LayoutControlGroup();
            itemProperties = new LayoutControlItem();
            jalreRexErrorProvider = new JalreRexErrorProvider();
            buttonOk = new SimpleButton();
            buttonCancel = new SimpleButton();
            buttonHelp = new SimpleButton();
            layoutControlGroupSumatoria = new LayoutControlGroup();
            groupControlColumna = new GroupControl();
            editColumnSmartPart = new EditColumnSmartPart();
            layoutControlItemColumna = new LayoutControlItem();
            groupControl1 = new GroupControl();
            layoutControlItemFormula = new LayoutControlItem();
            buttonEditFormula = new ButtonEdit();
            groupControl2 = new GroupControl();
            buttonEditRestrictFormula = new ButtonEdit();
            checkEditSumarize = new CheckEdit();
            layoutControlItemSumatoria = new LayoutControlItem();
            groupControlBotones = new GroupControl();
            layoutControlItemBotones = new LayoutControlItem();
            layoutProperties.SuspendLayout();
            groupControl1.SuspendLayout();
            groupControl2.SuspendLayout();
            groupControlBotones.SuspendLayout();
            SuspendLayout();

            layoutProperties.Controls.Add(groupControlColumna);
            layoutProperties.Controls.Add(editColumnSmartPart);
            layoutProperties.Controls.Add(groupControl1);
            layoutProperties.Controls.Add(groupControl2);
            layoutProperties.Controls.Add(checkEditSumarize);
            layoutProperties.Controls.Add(groupControlBotones);
            layoutProperties.Dock = DockStyle.Fill;
            layoutProperties.Name = "layoutProperties";
            layoutProperties.Root = layoutControlGroup1;

            groupControlColumna.Name = "groupControlColumna";
            groupControlColumna.Text = "Column";
            groupControlColumna.Size = new Size(440, 24);

            editColumnSmartPart.Name = "editColumnSmartPart";

            groupControl1.Controls.Add(buttonEditFormula);
            groupControl1.Name = "groupControl1";
            buttonEditFormula.Dock = DockStyle.Fill;
            buttonEditFormula.Name = "buttonEditFormula";
            buttonEditFormula.ButtonClick += ButtonEditFormulaButtonClick;

            groupControl2.Controls.Add(buttonEditRestrictFormula);
            groupControl2.Name = "groupControl2";
            buttonEditRestrictFormula.Dock = DockStyle.Fill;
            buttonEditRestrictFormula.Name = "buttonEditRestrictFormula";
            buttonEditRestrictFormula.ButtonClick += ButtonEditRestrictFormulaButtonClick;

            checkEditSumarize.Name = "checkEditSumarize";
            checkEditSumarize.Properties.Caption = "Summarize";

            groupControlBotones.Controls.Add(buttonOk);
            groupControlBotones.Controls.Add(buttonCancel);
            groupControlBotones.Controls.Add(buttonHelp);
            groupControlBotones.Name = "groupControlBotones";
            groupControlBotones.ShowCaption = false;
            groupControlBotones.Size = new Size(440, 40);

            buttonOk.Name = "buttonOk";
            buttonOk.Text = "OK";
            buttonOk.Location = new Point(190, 8);
            buttonOk.Click += ButtonOkClick;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new Point(270, 8);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Text = "Help";
            buttonHelp.Location = new Point(350, 8);

            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
                                                   {
                                                       itemProperties,
                                                       layoutControlItemColumna,
                                                       layoutControlItemFormula,
                                                       layoutControlGroupSumatoria,
                                                       layoutControlItemBotones
                                                   });

            itemProperties.Control = groupControlColumna;
            itemProperties.Name = "itemProperties";
            itemProperties.TextVisible = false;
            layoutControlItemColumna.Control = editColumnSmartPart;
            layoutControlItemColumna.Name = "layoutControlItemColumna";
            layoutControlItemColumna.TextVisible = false;
            layoutControlItemFormula.Control = groupControl1;
            layoutControlItemFormula.Name = "layoutControlItemFormula";
            layoutControlItemFormula.TextVisible = false;

            layoutControlGroupSumatoria.Name = "layoutControlGroupSumatoria";
            layoutControlGroupSumatoria.TextVisible = false;
            layoutControlGroupSumatoria.Items.AddRange(new BaseLayoutItem[]
                                                           {
                                                               layoutControlItemSumatoria
                                                           });
            layoutControlItemSumatoria.Control = checkEditSumarize;
            layoutControlItemSumatoria.Name = "layoutControlItemSumatoria";
            layoutControlItemSumatoria.TextVisible = false;

            layoutControlItemBotones.Control = groupControlBotones;
            layoutControlItemBotones.Name = "layoutControlItemBotones";
            layoutControlItemBotones.TextVisible = false;

            jalreRexErrorProvider.ContainerControl = this;

            layoutProperties.Controls.SetChildIndex(groupControl2, 0);

            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(460, 520);
            Controls.Add(layoutProperties);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditUDFDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Field";
            groupControlBotones.ResumeLayout(false);
            groupControl2.ResumeLayout(false);
            groupControl1.ResumeLayout(false);
            layoutProperties.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
