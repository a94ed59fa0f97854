// Stands in for USP.Express.Pro (formula parser): the values of the variables a tree uses.
using System;
using System.Collections;
using System.Collections.Generic;

namespace USP.Express.Pro
{
    public class VariableValuesCollection : IEnumerable<VariableValue>
    {
        private readonly List<VariableValue> items = new List<VariableValue>();

        public void Add(VariableValue value) => items.Add(value);

        public IEnumerable<VariableValue> VariableValues => items;

        /// <summary>
        /// A value for each name the formula uses; the text before the first '-' only tags the
        /// formula and is skipped.
        /// </summary>
        public void LoadExpresionValues(string expresion)
        {
            string formula = expresion.Substring(expresion.IndexOf('-') + 1);
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(formula, @"\[([^\]]+)\]|[A-Za-z_][A-Za-z0-9_.]*(?!\s*\()"))
            {
                string name = m.Groups[1].Success ? m.Groups[1].Value.Trim() : m.Value;
                if (Find(name) == null)
                    Add(new VariableValue(name));
            }
        }

        internal VariableValue Find(string name) =>
            items.Find(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<VariableValue> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
