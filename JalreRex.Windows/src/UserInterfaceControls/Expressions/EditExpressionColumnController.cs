/*
 * Drives a modal dialog for creating or editing an expression column, handing the dialog this
 * controller and the parser adapter given at construction. Both ShowEditExpressionDialog overloads
 * build the dialog, set its controller, initialize it, attach the adapter and show it under a wait
 * cursor. The overload taking an IAduInfo also loads that value into the dialog first. Only an OK
 * result copies the dialog's AduInfo into this controller and returns true, so callers read
 * AduInfo after a true result.
 */
using System;
using JalreRex.Windows.Commons;
using JalreRex.Commons.Services.Expressions;
using JalreRex.Commons.Services.DbAccess;
using JalreRex.Commons.Services.Adu.Interfaces;

namespace JalreRex.Windows.UserInterfaceControls.Expressions {
    public class EditExpressionColumnController {
        private SqlTypeFactory factory;
        private ParserAdapter adapter;
        /// <summary>
        /// Holds the result of the last dialog closed with OK and is left unchanged on cancel.
        /// </summary>
        private IAduInfo aduInfo;
        private string variable;

        public IAduInfo AduInfo {
            get { return aduInfo; }
            set { aduInfo = value; }
        }
        public String Variable {
            get { return this.variable; }
            set { this.variable = value; }
        }

        public EditExpressionColumnController(ParserAdapter adapter, string variable) {
            this.Variable = variable;
            this.adapter = adapter;
            this.factory = new SqlTypeFactory();
        }

        internal bool ShowEditExpressionDialog() {
            using (new WaitCursor()) {
                using (EditExpressionColumnDialog dialog = new EditExpressionColumnDialog()) {
                    dialog.Controller = this;
                    dialog.InitializeEditSmartPart();
                    dialog.Adapter = this.adapter;
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        this.AduInfo = dialog.AduInfo;
                        return true;
                    }
                }
            }
            return false;
        }



        /// <summary>
        /// Only a null or empty formula is rejected, with a non-empty message; any other text
        /// returns String.Empty, which stands for valid.
        /// </summary>
        internal string ValidateFormula(string formula) {
            if (string.IsNullOrEmpty(formula))
                return "Debe introducir una fórmula válida";
            return String.Empty;            
        }

        /// <summary>
        /// The dialog is filled from the given aduInfo before it is shown, so the user edits an
        /// existing definition.
        /// </summary>
        internal bool ShowEditExpressionDialog(IAduInfo aduInfo) {
            using (new WaitCursor()) {
                using (EditExpressionColumnDialog dialog = new EditExpressionColumnDialog()) {
                    dialog.Controller = this;
                    dialog.InitializeEditSmartPart();
                    dialog.Adapter = this.adapter;
                    dialog.LoadAduInfo(aduInfo);
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        this.AduInfo = dialog.AduInfo;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
