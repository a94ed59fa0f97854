/*
 * Formula function that takes exactly three arguments and returns the second or the third
 * depending on the first.
 */
using System;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Formula function SENTENCIA(condition, value if true, value if false).
    /// </summary>
    public class Sentencia : USP.Express.Pro.Function
    {
        public override object Evaluate(object[] Values)
        {
            // A non-bool condition is converted to decimal and counts as true when nonzero: 0.5
            // picks Values[1] and "0" picks Values[2]. Text that is not numeric throws.
            bool condition = Values[0] is bool ? (bool)Values[0] : Convert.ToDecimal(Values[0]) != 0m;
            return condition ? Values[1] : Values[2];
        }

        public override Type GetReturnType(Type[] Types)
        {
            // The declared result type is that of the second argument.
            return Types[1];
        }

        public override bool MultArgsSupported(int Count)
        {
            return Count == 3;
        }
    }
}
