/*
 * Dialog for editing a calculated column: the embedded smart part collects the column's data and
 * type, and the button edit holds a formula built in an expressions dialog. The caller sets
 * Controller and Adapter, calls InitializeEditSmartPart, and may call LoadAduInfo before showing
 * the form. Any change of type clears the formula and its error. On accept, both the column data
 * and the formula are validated, and AduInfo is rebuilt with IsCalculated set and the formula
 * attached.
 */
using System;
using JalreRex.Windows.OPUSHelp;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using JalreRex.Commons.Services.Expressions;
using Jalrerex.Container;
using JalreRex.Commons.Services.Adu.Interfaces;
using DevExpress.XtraEditors.Controls;


namespace JalreRex.Windows.UserInterfaceControls.Expressions
{
    public partial class EditExpressionColumnDialog : XtraForm
    {
        private EditExpressionColumnController controller;
        private IAduInfo aduInfo;
        private ParserAdapter adapter;

        public EditExpressionColumnController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        public IAduInfo AduInfo
        {
            get { return aduInfo; }
            set { aduInfo = value; }
        }

        public ParserAdapter Adapter
        {
            get { return adapter; }
            set { adapter = value; }
        }

        public EditExpressionColumnDialog()
        {
            InitializeComponent();
            // Both events use one handler, so any type change resets the formula instead of
            // keeping one written for the previous type.
            editColumnSmartPart.typeChanged += editColumnSmartPart_typeChanged;
            editColumnSmartPart.TypeEditorSelectedValueChanged += editColumnSmartPart_typeChanged;
        }

        public void InitializeEditSmartPart()
        {
            // A new controller is assigned before Initialize runs, so each call starts the smart
            // part fresh.
            editColumnSmartPart.Controller = new UserInterfaceControls.AduService.EditColumnController();
            editColumnSmartPart.Initialize();
            editColumnSmartPart.EnableEditors();

        }

        void editColumnSmartPart_typeChanged(object sender, EventArgs e)
        {
            // The formula gives a value of the column's type, the one chosen (the sender names it).
            editColumnSmartPart.ReturnType = sender == null ? null : JalreRex.Gui.UDFServices.DataTypeConvert.GetType(sender.ToString());
            jalreRexErrorProvider.SetError(this.buttonFormula, string.Empty);
            this.buttonFormula.Text = String.Empty;
        }

        /// <summary>
        /// Accepting requires both checks to pass: the smart part's ValidateAllData must return
        /// true (no editor has an error) and the error provider must hold no errors. Otherwise DialogResult stays unset and
        /// the dialog remains open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            bool columnDataValid = this.editColumnSmartPart.ValidateAllData();

            // Controller is dereferenced here and in the formula button handler, so it must be set
            // before the dialog is used. The message it returns is placed on the formula box, so
            // the HasErrors check below includes this result.
            ValidateFormula(this.buttonFormula, Controller.ValidateFormula(this.buttonFormula.Text));
            bool hasErrors = this.jalreRexErrorProvider.HasErrors;

            if (columnDataValid && !hasErrors)
            {
                // FillAduInfo replaces any earlier AduInfo; the calculated flag and formula are
                // then set on the new instance.
                this.AduInfo = this.editColumnSmartPart.FillAduInfo();
                this.AduInfo.IsCalculated = true;
                this.AduInfo.Formula = this.buttonFormula.Text;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void ValidateFormula(ButtonEdit buttonFormula, string message)
        {
            this.jalreRexErrorProvider.SetError(buttonFormula, message);
        }

        private void buttonFormula_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // If no data type has been chosen, an error is recorded and the expressions dialog is
            // not opened.
            ValidateType();
            if (!jalreRexErrorProvider.HasErrors)
            {
                ExpressionsController ctrl = new ExpressionsController(this.Adapter, this.buttonFormula.Text, this.editColumnSmartPart.ReturnType, Controller.Variable);

                // The formula changes only when the expressions dialog reports acceptance, so
                // cancelling keeps the previous text.
                if (ctrl.ShowExpressionsDialog())
                {
                    this.buttonFormula.Text = ctrl.Formula;
                }
            }
        }

        private void ValidateType()
        {
            if (this.editColumnSmartPart.ValidateType())
            {
                jalreRexErrorProvider.SetError(this.buttonFormula, string.Empty);
            }
            else
            {
                jalreRexErrorProvider.SetError(this.buttonFormula, "Debe seleccionar un tipo de dato antes de introducir una fórmula");
            }
        }

        internal void LoadAduInfo(IAduInfo aduInfo)
        {
            this.editColumnSmartPart.LoadAduInfo(aduInfo);
            // The formula is set after the smart part is loaded, so a type-change event raised
            // during loading cannot clear it.
            this.buttonFormula.Text = aduInfo.Formula;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MostrarAyuda();
        }

        private void MostrarAyuda()
        {
            // Both the help button and the form's HelpRequested event open this same topic.
            IocContainer.Instance.GetContainer().Resolve<HelpService>().ShowRelatedHelpTopic("Dialogo_ColumnasCalculadasEdicion");
        }

        private void EditExpressionColumnDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            MostrarAyuda();
        }
    }
}
