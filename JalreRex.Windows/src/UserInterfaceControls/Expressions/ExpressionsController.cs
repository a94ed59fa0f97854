/*
 * Backs the expression-editing dialog: it opens the dialog with the current formula, stores the
 * accepted text, and answers the dialog's requests for functions, categories, operators, variables
 * and constants. Every list comes from the parser adapter. Functions and operators are then
 * filtered through two fixed exclusion lists, and categories are built from the enum names.
 * Validation checks the formula against ReturningType first and checks circular references only if
 * that passes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using JalreRex.Commons.Services.Expressions;
using FunctionCategoryDescriptor = JalreRex.Data.Services.UserDefinedFields.Expressions.FunctionCategoryDescriptor;
using ExpressionsDialog = JalreRex.Gui.Expressions.ExpressionsDialog;

using JalreRex.Windows.Commons;

namespace JalreRex.Windows.UserInterfaceControls.Expressions
{
    public class ExpressionsController
    {
        #region Fields

        /// <summary>
        /// Source of every list and of validation; the constructor rejects null, so the other
        /// methods use it without checks.
        /// </summary>
        private readonly IParserAdapter adapter;                
        /// <summary>
        /// Function names dropped by GetFunctions, matched exactly and case-sensitively;
        /// GetUsedCategories does not consult this list.
        /// </summary>
        List<string> functionsFailed = new List<string>() { "MenorMayor", "MayorMenor", "Suma", "Fecha", "BuscarTexto", "Izquierdo", "Subcadena"};
        /// <summary>
        /// Operator tokens dropped by GetOperators by exact match, so "!" removes only that token
        /// and not longer operators that begin with it.
        /// </summary>
        List<string> operatorsInvalid = new List<string>() { "~", "!&", "!" };

        #endregion

        #region Properties (3)

        public string Formula { get; set; }
        public string Variable { get; set; }
        public Type ReturningType { get; set; }

        /// <summary>
        /// Whether the formula gives text; a text formula is offered no constants.
        /// </summary>
        public bool IsTextFormula
        {
            get { return ReturningType == typeof(string); }
        }
        #endregion

        #region Constructors (1)

        /// <summary>
        /// Only the adapter is checked; formulaText, returnType and variable may be null.
        /// </summary>
        public ExpressionsController(IParserAdapter adapter, string formulaText, Type returnType, string variable)
        {
            if (adapter == null)
                throw new ArgumentNullException("adapter");

            this.adapter = adapter;
            this.ReturningType = returnType;
            this.Formula = formulaText;
            this.Variable = variable;
        }

        #endregion

        #region Methods (15)

        // Public Methods (13) 

        public string GetFormulaExpression ()
        {
            // The dialog result is ignored: on cancel Formula keeps its previous value and that
            // value is returned.
            ShowExpressionsDialog ();
            return Formula;
        }

        public bool ShowExpressionsDialog ()
        {
            using (new WaitCursor ()) {
                using (ExpressionsDialog dialog = new ExpressionsDialog ()) {
                    dialog.Formula = this.Formula;
                    dialog.Controller = this;
                    dialog.contextoFormula = this.Variable;
                    // Formula, Controller and contextoFormula are assigned first so they are in
                    // place when Initialize runs.
                    dialog.Initialize ();
                    if (dialog.ShowDialog () == DialogResult.OK) {
                        this.Formula = dialog.Formula;
                        // Only spaces are trimmed; tabs and line breaks at either end are kept.
                        this.Formula = this.Formula.TrimStart (' ').TrimEnd (' ');
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the other overload, contextoFormula is not set, and the extra variables are
        /// loaded after Initialize.
        /// </summary>
        public bool ShowExpressionsDialog (List<Argument> additionalVars)
        {
            using (new WaitCursor ()) {
                using (ExpressionsDialog dialog = new ExpressionsDialog ()) {
                    dialog.Formula = this.Formula;
                    dialog.Controller = this;
                    dialog.Initialize ();
                    dialog.LoadAdditionalVariables (additionalVars);
                    if (dialog.ShowDialog () == DialogResult.OK) {
                        this.Formula = dialog.Formula;
                        this.Formula = this.Formula.TrimStart (' ').TrimEnd (' ');
                        return true;
                    }
                }
            }
            return false;
        }

        public List<FunctionDescriptor> GetFunctions (FunctionCategoryDescriptor selected)
        {            
            var functions = new List<FunctionDescriptor> ();            
            var functionsList = adapter.GetFunctions ();
            if (functionsList != null) {
                // Category 0 is the "all" entry built by GetCategories, and no category (null) is
                // how the dialog asks for all, so both return every function; any other value
                // filters by category. Names in functionsFailed are excluded either way.
                functions.AddRange (selected != null && selected.Category != 0 ? functionsList.Where (descriptor => descriptor.Category == selected.Category && !functionsFailed.Contains(descriptor.Name)) : functionsList.Where (descriptor => !functionsFailed.Contains(descriptor.Name)));
            }
            return functions;
        }      

        public List<FunctionCategoryDescriptor> GetCategories ()
        {
            var categories = GetUsedCategories ();
            var dataItems = new List<FunctionCategoryDescriptor> ();
            // Names are indexed by category value, so each value must be a valid index into
            // FunctionCategory's names or the lookup throws.
            var enumNames = Enum.GetNames (typeof (FunctionCategory));
            // The "all" entry is added only when there is more than one category; for example,
            // categories {1,3} give (0,names[0]), (1,names[1]) and (3,names[3]), while {2} alone
            // gives just (2,names[2]).
            if (categories.Count > 1)
                this.AddCategory (dataItems, 0, enumNames[0]);
            foreach (var item in categories)
                this.AddCategory (dataItems, item, enumNames[item]);
            return dataItems;
        }

        public StringCollection GetOperators ()
        {
            var dataItems = new StringCollection ();            
            foreach (var element in adapter.GetOperators()) 
            {
                if (!operatorsInvalid.Contains(element))
                    dataItems.Add(element);
            }
            return dataItems;
        }

        public List<Argument> GetVariables ()
        {
            // Only available variables are returned, sorted by name; the MN and ME lists below do
            // the same, while the generator and constant lists are returned as the adapter gives
            // them.
            var dataItems = adapter.GetVariables ()
                .Where (arg => arg.IsAvailable)
                .OrderBy (v => v.Name)
                .ToList ();
            return dataItems;
        }

        public List<Argument> GetVariablesMN()
        {
            var dataItems = adapter.GetVariablesMN ()
                .Where (arg => arg.IsAvailable)
                .OrderBy (v => v.Name)
                .ToList ();
            return dataItems;
        }

        public List<Argument> GetVariablesME()
        {
            var dataItems = adapter.GetVariablesME ()
                .Where (arg => arg.IsAvailable)
                .OrderBy (v => v.Name)
                .ToList ();
            return dataItems;
        }

        public List<Argument> GetVariablesGeneradores()
        {
            return adapter.GetVariablesGeneradores ();
        }

        public List<Argument> GetConstants ()
        {
            return adapter.GetConstants ();
        }
        
        public string GetPrototype (FunctionDescriptor function)
        {
            var prototype = function.Prototype;
            var separators = new [] { ',', '(', ')' };
            var paramsInfo = prototype.Split (separators);            
            // Each non-empty piece between separators is removed from the prototype, leaving only
            // the separators; for example, "Max(a,b)" splits into "Max","a","b","" and reduces to
            // "(,)". The first piece is then put back in front, giving "Max(,)".
            prototype = paramsInfo.Where(parameter => parameter != string.Empty).Aggregate (prototype, (current, parameter) => current.Replace(parameter, string.Empty));
            return $"{paramsInfo[0]}{prototype}";
        }


        /// <summary>
        /// Valida la fórmula que se corresponde con la var
        /// indicada
        /// </summary>
        /// <param name="formula">La fórmula a validar y evaluar</param>
        /// <param name="message">El mensaje de error en caso de que la fórmula no compile</param>
        /// <param name="variable">La variable sobre la que se evalúa</param>
        public bool ValidateFormula (string formula, string variable, ref string message)
        {
            // The adapter writes any failure into message; circular references are checked only
            // when the type validation passes.
            var isValid = true;
            var pass = adapter.ValidateFormula(formula, ReturningType, ref message);
            if (pass) 
                isValid = adapter.CheckForCircularReferences(formula, variable, ref message);
            return pass && isValid;
        }
        
        // Private Methods (2) 
        
        private List<int> GetUsedCategories ()
        {
            // Distinct category values in ascending order, taken from every adapter function
            // without the functionsFailed exclusion and without the null check that GetFunctions
            // makes.
            var dataItems =
                adapter.GetFunctions ()
                    .OrderBy (function => function.Category)
                    .Select (function => function.Category)
                    .Distinct ();
            return dataItems.ToList ();
        }

        private void AddCategory (List<FunctionCategoryDescriptor> dataItems, int i, string name)
        {
            dataItems.Add (
                new FunctionCategoryDescriptor {
                    Name = name,
                    Category = i
                });
        }

        #endregion
    }
}
