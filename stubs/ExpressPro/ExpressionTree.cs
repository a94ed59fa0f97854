// Stands in for USP.Express.Pro (formula parser): a parsed formula, evaluated with values for its variables.
using System;
using System.Collections.Generic;
using USP.Express.Pro.Exceptions;

namespace USP.Express.Pro
{
    public class ExpressionTree
    {
        private readonly Parser parser;
        private readonly FormulaReader.Node root;
        private readonly List<Variable> used;

        internal ExpressionTree(Parser parser, FormulaReader.Node root, List<Variable> used)
        {
            this.parser = parser;
            this.root = root;
            this.used = used;
        }

        /// <summary>One value for each variable the formula uses, named as the variable.</summary>
        public VariableValuesCollection GetUsedVariables()
        {
            var values = new VariableValuesCollection();
            foreach (var variable in used)
                values.Add(new VariableValue(variable.Name) { Value = variable.Value });
            return values;
        }

        public object Evaluate(VariableValuesCollection values) =>
            Run(v => values.Find(v.Name) is VariableValue value ? value.Value : v.Value);

        /// <summary>Values given in the order the parser's variables were added.</summary>
        public object Evaluate(object[] values) =>
            Run(v =>
            {
                int index = parser.Variables.IndexOf(v);
                return index >= 0 && index < values.Length ? values[index] : v.Value;
            });

        internal object Evaluate() => Run(v => v.Value);

        private object Run(Func<Variable, object> read)
        {
            try
            {
                return root(v => read(v) ?? Values.Default(v.ValueType));
            }
            catch (EvaluateException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new EvaluateException(ex.Message, ex);
            }
        }
    }
}
