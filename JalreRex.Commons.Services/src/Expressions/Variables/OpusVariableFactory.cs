using System;
using USP.Express.Pro;

namespace JalreRex.Commons.Services.Expressions.Variables
{
    /// <summary>
    /// Recognises the program's own variables among a parser's variables, and creates them.
    /// </summary>
    public static class OpusVariableFactory
    {
        /// <summary>
        /// Whether the parser variable is one of the program's own.
        /// </summary>
        public static bool IsVariable(Variable variable)
        {
            return variable is OpusVariable;
        }

        /// <summary>
        /// The program's view of a parser variable that IsVariable recognised.
        /// </summary>
        public static OpusVariable Build(Variable variable)
        {
            return (OpusVariable)variable;
        }

        /// <summary>
        /// A new variable with the name and the system type of the parser's variable type.
        /// </summary>
        public static OpusVariable CreateVariable(string name, VarType type)
        {
            switch (type)
            {
                case VarType.Numeric: return new OpusVariable(name, typeof(decimal));
                case VarType.String: return new OpusVariable(name, typeof(string));
                case VarType.Boolean: return new OpusVariable(name, typeof(bool));
                case VarType.DateTime: return new OpusVariable(name, typeof(DateTime));
                default: return new OpusVariable(name, typeof(object));
            }
        }
    }
}
