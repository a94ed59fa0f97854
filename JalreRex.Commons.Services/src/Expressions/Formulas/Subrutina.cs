using System;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Formula function SUBRUTINA(step, ..., result): runs its steps in order, like a subroutine,
    /// and gives the value of the last one.
    /// </summary>
    public class Subrutina : USP.Express.Pro.Function
    {
        public override object Evaluate(object[] Values)
        {
            return Values[Values.Length - 1];
        }

        public override Type GetReturnType(Type[] Types)
        {
            return Types[Types.Length - 1];
        }

        public override bool MultArgsSupported(int Count)
        {
            return Count > 0;
        }
    }
}
