/*
 * Keeps a DataTable's formula columns computed from the other cells of each row.
 * InitializeVariables registers every column as a parser variable, then ParseExpressions turns
 * each custom property's Formula into an expression tree and records a message for formulas with
 * unknown variables. Row evaluation computes every parsed formula, evaluating formulas it depends
 * on first, writes the results into the row and sets or clears the matching column errors.
 * Handlers on ColumnChanged and RowChanged re-run evaluation when a cell changes and stamp new
 * rows with the parse errors; Disconect or Dispose removes them.
 */
namespace JalreRex.Windows.Views.Base
{
    #region Using Directives.
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using JalreRex.Commons.Data;
    using JalreRex.Commons.Services.Expressions.Variables;
    using USP.Express.Pro;
    using USP.Express.Pro.Exceptions;
	#endregion	
    public class DataTableExpressionEvaluator : IDisposable
    {
        #region Private members.
        /// <summary>
        /// Outcome of one formula column for one row; it starts as DBNull with no error, so a
        /// column still being computed reads as DBNull.
        /// </summary>
        private class EvaluationResult
        {
            private string fieldName;

            public string FieldName
            {
                get { return fieldName; }
                private set { fieldName = value; }
            }

            private string errorMessage;

            public string ErrorMessage
            {
                get { return errorMessage; }
                set { errorMessage = value; }
            }
            private bool hasError;

            public bool HasError
            {
                get { return hasError; }
                set { hasError = value; }
            }

            private object result;

            public object Result
            {
                get { return result; }
                set { result = value; }
            }

            public EvaluationResult(string fieldName)
            {
                FieldName = fieldName;
                Result = DBNull.Value;
                HasError = false;
                ErrorMessage = string.Empty;
            }
        }

        private DataTable dataTable;
        private Parser parser;
        /// <summary>
        /// Parsed formulas keyed by property name; expressionValues gets the same key in the same
        /// step, so a key found here is also found there.
        /// </summary>
        private Dictionary<string, ExpressionTree> expressionTrees;
        private Dictionary<string, VariableValuesCollection> expressionValues;
        /// <summary>
        /// Formula columns that failed to parse, keyed by property name, with the message to show
        /// as that column's error.
        /// </summary>
        private Dictionary<string, string> expressionErrors;
        /// <summary>
        /// Per-row memo of columns already evaluated; it is cleared at the start of each row.
        /// </summary>
        private List<EvaluationResult> processedList = new List<EvaluationResult>();
        #endregion

        public DataTableExpressionEvaluator(DataTable dataTable, Parser parser)
        {
            this.dataTable = dataTable;
            this.parser = parser;
            this.expressionTrees = new Dictionary<string, ExpressionTree>();
            this.expressionValues = new Dictionary<string, VariableValuesCollection>();
            this.expressionErrors = new Dictionary<string, string>();
            // The handlers stay attached until Disconect or Dispose, so the table keeps this
            // object reachable while they are attached.
            this.dataTable.ColumnChanged += new DataColumnChangeEventHandler(dataTable_ColumnChanged);
            this.dataTable.RowChanged += new DataRowChangeEventHandler(dataTable_RowChanged);
        }
        #region Public Members

        public void EvaluateDataSourceExpressions()
        {
            // After Dispose the dictionaries are null, so this returns without doing anything.
            if (expressionTrees == null)
                return;

            if (expressionTrees.Count == 0)
                return;

            // Writing computed cells raises ColumnChanged; the handler is detached so those writes
            // do not start another evaluation of the same row.
            this.dataTable.ColumnChanged -= new DataColumnChangeEventHandler(dataTable_ColumnChanged);
            // BeginLoadData suspends notifications, index maintenance and constraints until
            // EndLoadData, for the bulk rewrite of every row.
            this.dataTable.BeginLoadData();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                EvaluateDataSourceExpressions(dataRow);
            }
            this.dataTable.EndLoadData();
            this.dataTable.ColumnChanged += new DataColumnChangeEventHandler(dataTable_ColumnChanged);
        }

        public void EvaluateDataSourceExpressions(DataRow dataRow)
        {
            this.processedList.Clear();
            foreach (KeyValuePair<string, ExpressionTree> entry in expressionTrees)
            {
                EvaluateColumnExpression(entry.Key, dataRow, processedList);
            }
            // Errors are applied only after every formula has run, and successful columns have
            // their errors cleared with an empty string, so a cell keeps its error only while its
            // formula still fails.
            IList<EvaluationResult> errorResults = processedList.Where(eval => eval.HasError).ToList();
            foreach (EvaluationResult okResult in processedList.Where(eval => !eval.HasError))
            {
                dataRow.SetColumnError(okResult.FieldName, string.Empty);
            }
            SetErrorsEvaluationToRow(dataRow, errorResults);
        }

        private void SetErrorsEvaluationToRow(DataRow dataRow, IList<EvaluationResult> errorResults)
        {
            if (errorResults != null && errorResults.Count > 0)
            {
                foreach (EvaluationResult result in errorResults)
                {
                    dataRow.SetColumnError(result.FieldName, result.ErrorMessage);
                }
            }
        }

        public void InitializeVariables(CustomTypeInfo customTypeInfo)
        {
            // The variable list is rebuilt from scratch, so variables from an earlier table or
            // layout do not remain.
            parser.Variables.Clear();
            foreach (DataColumn column in dataTable.Columns)
            {
                if (parser.Variables.Search(column.ColumnName) < 0)
                {
                    CustomPropertyInfo property = customTypeInfo.GetCustomProperty(column.ColumnName);
                    OpusVariable var = new OpusVariable(column.ColumnName, column.DataType);
                    var.Category = "Vista";
                    // Columns without a matching custom property get a null Formula.
                    var.Formula = property?.Formula;
                    
                    // A caption that differs from the column name and is not empty becomes an
                    // alias, so formulas may name the column either way.
                    if (column.Caption != column.ColumnName && !string.IsNullOrEmpty(column.Caption))
                        var.Aliases.Add(column.Caption);
                    parser.Variables.Add(var);
                }
            }
            // Formulas are parsed only after every variable is registered, since names the parser
            // does not know raise UnknownVariablesException.
            ParseExpressions(customTypeInfo);
        }

        public void ParseExpressions(CustomTypeInfo customTypeInfo)
        {
            // Results from an earlier parse are discarded first; a property name that occurs twice
            // in the new list makes Dictionary.Add throw ArgumentException, which is not caught
            // here.
            expressionTrees.Clear();
            expressionValues.Clear();
            expressionErrors.Clear();
            foreach (CustomPropertyInfo propertyInfo in customTypeInfo.GetCustomProperties())
            {
                if (!string.IsNullOrEmpty(propertyInfo.Formula))
                {
                    try
                    {
                        ExpressionTree expressionTree;
                        System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                        string operationStr = string.Empty;
                        operationStr = propertyInfo.Formula;
                        // In cultures using a comma as the decimal separator, dots are removed as
                        // group separators and commas become dots, e.g. "1.000,5 * 2" becomes
                        // "1000.5 * 2".
                        if (ci.NumberFormat.CurrencyDecimalSeparator == ",")
                        {
                            operationStr = operationStr.Replace(".", "");
                            operationStr = operationStr.Replace(",", ".");
                        }
                        // Only UnknownVariablesException is caught below; any other parse
                        // exception reaches the caller.
                        expressionTree = parser.Parse(operationStr, true);
                        expressionTrees.Add(propertyInfo.PropertyName, expressionTree);
                        VariableValuesCollection expressionVariables = expressionTree.GetUsedVariables();
                        expressionValues.Add(propertyInfo.PropertyName, expressionVariables);
                    }
                    catch (UnknownVariablesException)
                    {
                        expressionErrors.Add(propertyInfo.PropertyName, "No fué posible evaluar la expresión de la columna: " + propertyInfo.Caption);
                    }
                }
            }
        }

        public void Disconect()
        {
            this.dataTable.ColumnChanged -= new DataColumnChangeEventHandler(dataTable_ColumnChanged);
            this.dataTable.RowChanged -= new DataRowChangeEventHandler(dataTable_RowChanged);
        }
        #endregion

        #region Private members

        private void dataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Writes made by the evaluation raise this event again; detaching here stops that
            // re-entry until the handler finishes.
            this.dataTable.ColumnChanged -= new DataColumnChangeEventHandler(dataTable_ColumnChanged);
            // A change to a column whose own formula failed to parse only restores that parse
            // error on the cell; any other change recomputes every formula in the row.
            if (!expressionErrors.ContainsKey(e.Column.ColumnName))
            {
                EvaluateDataSourceExpressions(e.Row); 
            }
            else
            {
                e.Row.SetColumnError(e.Column.ColumnName, expressionErrors[e.Column.ColumnName]);
            }
            this.dataTable.ColumnChanged += new DataColumnChangeEventHandler(dataTable_ColumnChanged);
        }

        private void dataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only newly added rows are stamped with every parse error, because those columns will
            // never get a computed value.
            if (e.Action == DataRowAction.Add)
            {
                foreach (KeyValuePair<string, string> errExpression in expressionErrors)
                {
                    e.Row.SetColumnError(errExpression.Key, errExpression.Value);
                }
            }
        }

        private EvaluationResult EvaluateColumnExpression(string calculatedColumn, DataRow dataRow, List<EvaluationResult> processed)
        {
            // Memo lookup: a formula used by several others is evaluated once per row, and a
            // reference back to a column still in progress gets its entry with Result DBNull
            // instead of recursing forever.
            EvaluationResult alreadyEvaluated = processed.FirstOrDefault(eval => eval.FieldName == calculatedColumn);
            if (alreadyEvaluated != null)
                return alreadyEvaluated;

            VariableValuesCollection variableValuesCollection = expressionValues[calculatedColumn];
            EvaluationResult evaluationResult = new EvaluationResult(calculatedColumn);
            // The entry is recorded before its inputs are resolved, which is what ends circular
            // references.
            processed.Add(evaluationResult);
            
            foreach (VariableValue variableValue in variableValuesCollection)
            {
                // An input that is itself a formula column is computed first and its result used;
                // any other input is read from the row. E.g. if Total uses Subtotal and Subtotal
                // uses Qty, Subtotal is evaluated from Qty before Total is.
                variableValue.Value = expressionTrees.ContainsKey(variableValue.Name)
                    ? EvaluateColumnExpression(variableValue.Name, dataRow, processed).Result
                    : dataRow[variableValue.Name];
            }
            try
            {
                evaluationResult.Result = expressionTrees[calculatedColumn].Evaluate(variableValuesCollection);
            }
            catch (USP.Express.Pro.Exceptions.EvaluateException ex)
            {
                // A failed evaluation yields DBNull plus the exception message, which
                // EvaluateDataSourceExpressions later sets as the column error.
                evaluationResult.Result = System.DBNull.Value;
                evaluationResult.HasError = true;
                evaluationResult.ErrorMessage = ex.Message;
            }
            // The result is written even on error, so a failing formula clears the cell to DBNull.
            dataRow[calculatedColumn] = evaluationResult.Result;
            return evaluationResult;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DataTableExpressionEvaluator()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Dispose(true) and the finalizer both detach from the table; afterwards the nulled
            // fields make EvaluateDataSourceExpressions() return early.
            parser = null;
            expressionTrees = null;
            expressionValues = null;
            expressionErrors = null;
            processedList = null;
            this.dataTable.ColumnChanged -= new DataColumnChangeEventHandler(dataTable_ColumnChanged);
            this.dataTable.RowChanged -= new DataRowChangeEventHandler(dataTable_RowChanged);
        }
        #endregion

        #region Public Properties
        public Parser Parser
        {
            get { return parser; }
        }
        #endregion
    }
}
