/*
 * Opens the field edit form for a new or an existing user-defined field, keeps the field the form
 * returns, and passes formula work to an expressions service. Each ShowEditDialog builds a new
 * form, sets its controller, initializes the smart part and only then loads the field. It reports
 * true only when the form closes with OK and yields a non-null field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Commons.Services.DbAccess;
using JalreRex.Gui.Expressions;

namespace JalreRex.Gui.UDFServices
{
    public class EditUDFController
    {
        #region Members
        private EditUDFDialog viewEditUdf;
        private ExpressionsService service;
        private SqlTypeFactory factory;
        private IUserDefinedField userDefinedField;
        private List<IUserDefinedField> fields;
        private bool allowSummarize;
        #endregion
        #region Propieties
        public IUserDefinedField UserDefinedField
        {
            get { return userDefinedField; }
            set { userDefinedField = value; }
        }

        #endregion
        public EditUDFController(ExpressionsService expService, List<IUserDefinedField> udfs, string key)
        {
            service = expService;
            fields = udfs;
            // Summarizing is offered only when a non-empty key is given. UDFManagerController
            // passes the active view's name as that key.
            allowSummarize = !string.IsNullOrEmpty(key);
        }

        internal bool ShowEditDialog(bool calculated)
        {
            viewEditUdf = new EditUDFDialog(calculated, allowSummarize);
            viewEditUdf.Controller = this;
            viewEditUdf.InitializeEditSmartPart();
            // A null field makes the form load nothing, so a new field starts with empty editors
            // and formulas.
            viewEditUdf.LoadUserDefinedField(userDefinedField, string.Empty, string.Empty);
            viewEditUdf.ShowDialog();

            if (!viewEditUdf.DialogResult.Equals(DialogResult.OK))
                return false;

            // On OK the form's field replaces the stored one, and a null result still counts as
            // failure.
            UserDefinedField = viewEditUdf.UserDefinedField;

            if (userDefinedField == null)
                return false;
            return true;
        }

        internal bool ShowEditDialog(IUserDefinedField udf, bool calculated)
        {
            viewEditUdf = new EditUDFDialog(calculated, allowSummarize);
            viewEditUdf.Controller = this;
            viewEditUdf.InitializeEditSmartPart();
            // An existing field loads together with its formula and restrict formula.
            viewEditUdf.LoadUserDefinedField(udf, udf.Formula, udf.RestrictFormula);
            viewEditUdf.ShowDialog();

            if (viewEditUdf.DialogResult.Equals(DialogResult.OK))
            {
                UserDefinedField = viewEditUdf.UserDefinedField;

                if (userDefinedField == null)
                    return false;
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Opens the expression editor with the current formula and the expected type, then returns
        /// the service's Script.
        /// </summary>
        internal string ShowExpressionsDialog(string formula, Type type)
        {
            service.ShowDialog(formula, type);
            return service.Script;
        }

        /// <summary>
        /// EditUDFDialog treats a null or empty result as a valid formula, and any other text as
        /// the error to show.
        /// </summary>
        internal string ValidateFormula(string formula)
        {
            return service.ValidateExpression(formula);
        }
    }
}
