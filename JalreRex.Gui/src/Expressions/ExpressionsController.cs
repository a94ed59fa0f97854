using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Data.Services.UserDefinedFields.Expressions;
using JalreRex.Commons.Services.Expressions;

namespace JalreRex.Gui.Expressions
{
    /// <summary>
    /// Representa un Controlador de Expresiones.
    /// </summary>
    public class ExpressionsController : IDisposable
    {
        #region Fields
        /// <summary>
        /// These fields keep the references passed to the constructor; the list is the caller's own
        /// instance, so changes made by either side are visible to the other.
        /// </summary>
        private ExpressionsService service;
        private List<IUserDefinedField> fields;
        private IUserDefinedField userDefinedField;
        private string formula;
        private Type returningType;        
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets Formula.
        /// </summary>
        public string Formula
        {
            // Formula is stored as given, with no validation, so it may be null or empty;
            // ValidateFormula is the separate check.
            get { return formula; }
            set { formula = value; }
        }

        /// <summary>
        /// Gets or sets ReturningType.
        /// </summary>
        public Type ReturningType
        {
            get { return returningType; }
            set { returningType = value; }
        }
        
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressionsController"/> class.
        /// </summary>
        /// <param name="formulaText">The formula text.</param>
        /// <param name="returnType">Type of the return.</param>
        /// <param name="expService">The exp service.</param>
        /// <param name="udfs">The udfs.</param>
        public ExpressionsController(
            string formulaText,
            Type returnType,
            ExpressionsService expService,
            List<IUserDefinedField> udfs)
        {
            // The arguments are stored without null checks, so a null service or list is accepted
            // here.
            formula = formulaText;
            returningType = returnType;
            service = expService;
            fields = udfs;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Shows the expressions dialog.
        /// </summary>
        /// <param name="udf">The UDF.</param>
        /// <returns></returns>
        public bool ShowExpressionsDialog(IUserDefinedField udf)
        {
            return true;
        }

         /// <summary>
        /// Gets the functions.
        /// </summary>
        /// <param name="selected">FunctionCategoryDescriptor</param>
        /// <returns></returns>
        public List<FunctionDescriptorInfo> GetFunctions(FunctionCategoryDescriptor selected)
        {
            return null;
        }


        /// <summary>
        /// Gets the categories.
        /// </summary>
        /// <returns></returns>
        public List<FunctionCategoryDescriptor> GetCategories()
        {
            return null;
        }

        /// <summary>
        /// Gets the operators.
        /// </summary>
        /// <returns></returns>
        public StringCollection GetOperators()
        {
            return null;
        }

        /// <summary>
        /// Gets the variables.
        /// </summary>
        /// <returns></returns>
        public List<Argument> GetVariables()
        {
            return null;
        }
        /// <summary>
        /// Gets the constants.
        /// </summary>
        /// <returns></returns>
        public List<Argument> GetConstants()
        {
            return null;
        }

       /// <summary>
        /// Gets the prototype.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <returns></returns>
        public string GetPrototype(FunctionDescriptorInfo function)
        {
            return null;
        }

        /// <summary>
        /// The parameter formula shadows the field of the same name, so inside this method formula
        /// refers to the argument. message is passed by ref so the method can return explanatory
        /// text alongside the bool.
        /// </summary>
        internal bool ValidateFormula(string formula, ref string message)
        {
            return true;
        }
        /// <summary>
        /// Liberan los recursos de la clase.
        /// </summary>

        public void Dispose()
        {
        }
        #endregion
    }
}
