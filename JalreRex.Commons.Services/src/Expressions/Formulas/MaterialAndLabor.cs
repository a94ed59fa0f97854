/*
 * Adds up every argument as a decimal, with invariant culture, flattening list values. For
 * example, arguments 2 and [1.5, 3] give 6.5.
 */
using System;
using System.Collections;
using System.Globalization;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Formula function MA: the total of its arguments, a list variable's values counted one by one.
    /// </summary>
    public class MaterialAndLabor : USP.Express.Pro.Function
    {
        public override object Evaluate(object[] Values)
        {
            decimal total = 0m;
            foreach (object value in Values)
            {
                IEnumerable list = value as IEnumerable;
                // A string is also IEnumerable, of its chars, so it is converted whole, e.g.
                // "12.5" counts as 12.5, not char by char.
                if (list == null || value is string)
                    total += Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                else
                    foreach (object item in list)
                        total += Convert.ToDecimal(item, CultureInfo.InvariantCulture);
            }
            return total;
        }

        public override bool MultArgsSupported(int Count)
        {
            // Takes any number of arguments, but at least one.
            return Count > 0;
        }
    }
}
