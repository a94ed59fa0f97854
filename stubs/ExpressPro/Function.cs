// Stands in for USP.Express.Pro (formula parser): a function that formulas call by name.
using System;

namespace USP.Express.Pro
{
    public abstract class Function
    {
        protected Function() { }

        /// <summary>The name it was first registered under, unless a subclass names itself.</summary>
        public virtual string Name => Key;

        internal string Key { get; set; }

        public abstract object Evaluate(object[] values);

        /// <summary>Whether an argument of this type may stand at this position.</summary>
        protected internal virtual bool InputTypeSupported(Type type, int index) => true;

        public virtual Type GetReturnType(Type[] types) => typeof(decimal);

        /// <summary>Whether a call with this many arguments, other than one, is allowed.</summary>
        public virtual bool MultArgsSupported(int count) => false;
    }
}
