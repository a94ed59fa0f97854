namespace JalreRex.Commons.Localization
{
    /// <summary>
    /// The application's number formats: how many decimal digits each kind of amount keeps.
    /// </summary>
    public interface ICultureFormat
    {
        int NumberDecimalDigits { get; set; }

        int CurrencyDecimalDigits { get; set; }

        int PercentDecimalDigits { get; set; }

        int MatrixDecimalDigits { get; set; }

        int ExecutionPlanDigits { get; set; }

        string MatrixDecimaDigitsFormat { get; }

        string ExecutionPlanFormat { get; }

        string CurrencySymbol { get; set; }

        string CultureName { get; }

        void SetCulture(string cultureName);
    }
}
