using System;
using System.Globalization;
using JalreRex.Commons.CommonFunctions;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Writes a number out in words for the LETRA function, through the common number-to-words
    /// conversion, with its cents as a fraction.
    /// </summary>
    public class NumeroLetra
    {
        /// <summary>
        /// The number, written with a dot as decimal separator, in words; all in capitals when
        /// upperCase is set.
        /// </summary>
        public string Convertir(string number, bool upperCase)
        {
            decimal value = decimal.Parse(number, NumberStyles.Number, CultureInfo.InvariantCulture);
            return NumeroALetraFunction.NumeroLetra(value.ToString(CultureInfo.CurrentCulture), string.Empty, string.Empty, 2, false, upperCase);
        }
    }
}
