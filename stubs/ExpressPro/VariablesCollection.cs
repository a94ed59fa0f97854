// Stands in for USP.Express.Pro (formula parser): the variables a parser knows, in the order they were added.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace USP.Express.Pro
{
    public class VariablesCollection : IEnumerable<Variable>
    {
        private readonly List<Variable> items = new List<Variable>();

        public void Add(Variable variable) => items.Add(variable);

        public void Clear() => items.Clear();

        internal void Replace(string name, Variable variable)
        {
            int index = Search(name);
            if (index >= 0) items[index] = variable; else items.Add(variable);
        }

        /// <summary>Index of the variable with this name or alias, or -1.</summary>
        public int Search(string name) => items.FindIndex(v => v.IsNamed(name));

        public ICollection Keys => items.Select(v => v.Name).ToList();

        public VarType this[object name] => items[Search(name.ToString())].VarType;

        internal Variable this[int index] => items[index];

        internal int IndexOf(Variable variable) => items.IndexOf(variable);

        public IEnumerator<Variable> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
