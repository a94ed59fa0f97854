// Stands in for USP.Express.Pro (formula parser): a named value that formulas read by name or alias.
using System;
using System.Collections.Generic;

namespace USP.Express.Pro
{
    public class Variable
    {
        public Variable() { }

        public Variable(string name, Type type)
        {
            Name = name;
            ValueType = type;
        }

        public string Name { get; set; }
        public object Value { get; set; }
        public Type ValueType { get; set; } = typeof(decimal);
        /// <summary>The variable's own formula, followed when checking circular references.</summary>
        public string Formula { get; set; }
        public List<string> Aliases { get; } = new List<string>();

        /// <summary>Whether formulas may call it by this name: its own or an alias, in any case.</summary>
        internal bool IsNamed(string name) =>
            string.Equals(Name, name, StringComparison.OrdinalIgnoreCase) ||
            Aliases.Exists(a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase));

        internal VarType VarType
        {
            get
            {
                if (ValueType == typeof(string)) return VarType.String;
                if (ValueType == typeof(bool)) return VarType.Boolean;
                if (ValueType == typeof(DateTime)) return VarType.DateTime;
                return Values.IsNumeric(ValueType) ? VarType.Numeric : VarType.Object;
            }
        }
    }
}
