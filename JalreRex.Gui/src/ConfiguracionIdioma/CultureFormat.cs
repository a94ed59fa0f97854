using System.Globalization;
using System.IO;

using JalreRex.Commons;
using JalreRex.Commons.Localization;
using Jalrerex.Commons.Services.Utility;
using System;
using MSCultureInfo = System.Globalization.CultureInfo;

namespace JalreRex.Gui.ConfiguracionIdioma
{
    /// <summary>
    /// Change the Culture of the application.
    /// </summary>
    public class CultureFormat : ICultureFormat
    {
        #region Class Properties.
        private MSCultureInfo customCulture;

        private string currencySymbol;

        private int decimalMatrixDigits;

        private NumericFormatProvider decimalMatrixFormatter;

        private int decimalExecutionPlanDigits;

        private NumericFormatProvider decimalExecutionPlanFormatProvider;
        #endregion

        /// <summary>
        /// The number of decimal digits.
        /// </summary>
        public int NumberDecimalDigits { get; set; }

        /// <summary>
        /// The currency decimal digits
        /// </summary>
        public int CurrencyDecimalDigits { get; set; }

        /// <summary>
        /// The percent decimal digits
        /// </summary>
        public int PercentDecimalDigits { get; set; }

        /// <summary>
        /// The Matrix decimal digits
        /// </summary>
        public int MatrixDecimalDigits { get; set; }

        /// <summary>
        /// The Execution Plan decimal digits
        /// </summary>
        public int ExecutionPlanDigits { get; set; }

        /// <summary>
        /// The matrix decimal digits format
        /// </summary>
        public string MatrixDecimaDigitsFormat => "N" + this.decimalMatrixDigits;

        /// <summary>
        /// The Execution Plan format
        /// </summary>
        public string ExecutionPlanFormat => "N" + this.decimalExecutionPlanDigits;

        /// <summary>
        /// Gets or sets the currency symbol.
        /// </summary>
        /// <value>
        /// The currency symbol.
        /// </value>
        public string CurrencySymbol
        {
            get
            {
                return this.currencySymbol;
            }

            set
            {
                this.currencySymbol = value;
            }
        }

        /// <summary>
        /// Name of the culture
        /// </summary>
        public string CultureName => this.customCulture?.Name ?? MSCultureInfo.CurrentCulture.Name;

        /// <summary>
        /// Sets the culture.
        /// </summary>
        /// <param name="cultureName">Name of the culture.</param>
        public void SetCulture(string cultureName)
        {
            // Nothing is applied when the requested culture is already the current one or the
            // presentation assembly is not found in the base directory.
            if (MSCultureInfo.CurrentCulture.Name == cultureName ||
                !File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalreRex.Presentation.dll"))))
            {
                return;
            }

            // Throws CultureNotFoundException for an unknown culture name, before any formatter is
            // replaced.
            this.customCulture = new MSCultureInfo(cultureName);

            this.decimalMatrixFormatter = new NumericFormatProvider(this.customCulture);
            this.decimalExecutionPlanFormatProvider = new NumericFormatProvider(this.customCulture);

            // The format strings are captured here, so changes to MatrixDecimalDigits or
            // ExecutionPlanDigits after this call do not affect them until SetCulture runs again.
            // For example, 3 digits gives "N3".
            this.decimalMatrixDigits = this.MatrixDecimalDigits;
            this.decimalExecutionPlanDigits = this.ExecutionPlanDigits;

            // Each setter also updates the shared execution plan format, so the second assignment
            // decides which value that shared format keeps.
            this.decimalMatrixFormatter.DecimalDigits = this.MatrixDecimalDigits;
            this.decimalExecutionPlanFormatProvider.DecimalDigits = this.ExecutionPlanDigits;

            // The formatters are handed over only after their digit counts are set.
            MethodsSystem.Instance.SetFormats(this.decimalMatrixFormatter, this.decimalExecutionPlanFormatProvider);

            // The symbol is set after the formatters are built, but they hold this same culture
            // object, so it still shows up in their output.
            this.customCulture.NumberFormat.CurrencySymbol = this.CurrencySymbol;
        }
    }
}
