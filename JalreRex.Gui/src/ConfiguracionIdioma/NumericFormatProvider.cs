using System;
using System.Globalization;
using Jalrerex.Commons.Services.Utility;

namespace JalreRex.Gui.ConfiguracionIdioma
{
    /// <summary>
    /// The ICustomFormatter implementation
    /// </summary>
    public class NumericFormatProvider : IFormatProvider, ICustomFormatter
    {
        #region Members.
        private readonly CultureInfo cultura;

        private int decimalDigits;

        private string formato;
        #endregion

        #region Properties
        /// <summary>
        /// Sets the decimal digits.
        /// </summary>
        /// <value>
        /// The decimal digits.
        /// </value>
        public int DecimalDigits
        {
            set
            {
                // The format string is rebuilt on every set. For example, 2 becomes "N2".
                this.decimalDigits = value;
                this.formato = "N" + this.decimalDigits;
                // Every instance writes here, so the last formatter configured wins, whichever
                // format it is for.
                CustomCultureMethodsSystem.Instance.NewExecutionPlanFormat = this.formato;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericFormatProvider" /> class.
        /// </summary>
        /// <param name="mainCulture">The main culture.</param>
        public NumericFormatProvider(CultureInfo mainCulture)
        {
            this.cultura = mainCulture;
        }

        /// <summary>
        /// Gets an object that provides formatting services for the specified type.
        /// </summary>
        /// <param name="formatType">An object that specifies the type of format object to return.</param>
        /// <returns>
        /// An instance of the <paramref name="formatType">format type</paramref> object that is provided by the
        /// current formatter object.
        /// </returns>
        public object GetFormat(Type formatType)
        {
            // The same object is returned for every requested type, so it serves both as the
            // provider and as the custom formatter.
            return this;
        }

        /// <summary>
        /// Converts the value of a specified object to an equivalent string representation using specified
        /// format and culture-specific formatting information.
        /// </summary>
        /// <param name="format">A format string containing formatting specifications.</param>
        /// <param name="arg">An object to format.</param>
        /// <param name="formatProvider">An object that supplies format information about the current instance.</param>
        /// <returns>
        /// The string representation of the value of <paramref name="arg" />, formatted as specified by
        /// <paramref name="format" /> and <paramref name="formatProvider" />.
        /// </returns>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Only doubles get culture formatting. Any other non-null value falls back to its own
            // ToString.
            if (!(arg is double) && arg != null)
            {
                return arg.ToString();
            }

            // This branch runs only if DecimalDigits was never set. The stored string affects only
            // the parameterless Format.
            if (this.formato == null)
            {
                this.formato = "N" + format;
            }

            // The caller's format string is used here, not the configured precision. A null arg
            // becomes 0.
            return Convert.ToDouble(arg).ToString(format, this.cultura);
        }

        /// <summary>
        /// Formats a sample value with the configured decimal digits.
        /// </summary>
        /// <returns>The formatted sample value.</returns>
        public string Format()
        {
            // The sample value 1 with "N2" in en-US gives "1.00".
            return Math.Round(1d, this.decimalDigits).ToString(this.formato, this.cultura);
        }
    }
}
