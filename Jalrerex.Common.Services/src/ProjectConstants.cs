namespace Jalrerex.Common.Services
{
    using Properties;
    using System;

    /// <summary>
    /// Resolves to the app domain's base directory, not the current working directory.
    /// </summary>
    public static class ProjectConstants
    {
        #region File definition constants

        /// <summary>
        /// Get default path of Presentation Project.
        /// </summary>
        public static string PresentationDefaultPath => AppDomain.CurrentDomain.BaseDirectory;
        #endregion
    }
}
