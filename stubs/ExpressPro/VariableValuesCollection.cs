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

        internal VariableValue Find(string name) =>
            items.Find(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<VariableValue> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
