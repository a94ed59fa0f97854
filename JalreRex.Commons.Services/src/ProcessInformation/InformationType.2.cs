namespace JalreRex.Commons.Services.ProcessInformation
{
    /// <summary>
    /// Logger Information Type
    /// </summary>
    public enum InformationType
    {
        /// <summary>
        /// Ordered by severity, from least to most severe.
        /// </summary>
        Information,
        /// <summary>
        /// Marks a problem that did not stop the process.
        /// </summary>
        Warning,
        /// <summary>
        /// Marks a failure in the process.
        /// </summary>
        Error
    }
}
