namespace JalreRex.Commons.Services.Expressions
{
    /// <summary>
    /// Interface for an Opus Variable
    /// </summary>
    public interface IOpusVariable
    {
        /// <summary>
        /// gets or sets Category
        /// </summary>
        string Category { get; set; }
        /// <summary>
        /// gets or sets IsConstant
        /// </summary>
        bool IsConstant { get; set; }
    }
}
