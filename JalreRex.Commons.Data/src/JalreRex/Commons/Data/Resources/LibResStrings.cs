namespace JalreRex.Commons.Data.Resources
{
    /// <summary>
    /// Messages of the JalreRex.Commons.Data library.
    /// </summary>
    internal static class LibResStrings
    {
        /// <summary>
        /// The name of an argument that was not valid, as the argument exceptions take it.
        /// </summary>
        public static string InvalidParameter(string parameterName)
        {
            return parameterName;
        }
    }
}
