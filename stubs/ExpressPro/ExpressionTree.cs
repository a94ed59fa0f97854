// Stands in for USP.Express.Pro (formula parser): a parsed formula, evaluated with values for its variables.
using System;
using System.Collections.Generic;
using USP.Express.Pro.Exceptions;

namespace USP.Express.Pro
{
    public class ExpressionTree
    {
        private readonly Parser parser;
        private FormulaReader.Node root;
        private List<Variable> used;
        private VariableValuesCollection values;

        /// <summary>A tree to parse a formula into.</summary>
        public ExpressionTree(Parser parser)
        {
            this.parser = parser;
        }

        /// <summary>Reads the formula; its variables take their values from values. False when it can't be read.</summary>
        public bool Parse(string formula, VariableValuesCollection values)
        {
            try
            {
                var tree = new FormulaReader(parser, formula).Read();
                root = tree.root;
                used = tree.used;
                this.values = values;
                foreach (var variable in used)
                    if (values.Find(variable.Name) == null)
                        values.Add(new VariableValue(variable.Name) { Value = variable.Value });
                return true;
            }
            catch (EvaluateException)
            {
                return false;
            }
        }

        internal string Solve() =>
            root == null ? string.Empty
                : Convert.ToString(values != null ? Evaluate(values) : Evaluate(), System.Globalization.CultureInfo.InvariantCulture);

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
