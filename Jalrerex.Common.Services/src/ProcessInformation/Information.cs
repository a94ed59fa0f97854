using System;

using Jalrerex.Commons.Services.Utility.StateMemory;

namespace Jalrerex.Common.Services.ProcessInformation
{
    /// <summary>
    /// A single status or help message kept in an information block, with UrlHelp linking to
    /// related help.
    /// </summary>
    public class Information
    {
        #region Public properties.

        /// <summary>
        /// Gets or sets information type.
        /// </summary>
        public InformationType Type { get; set; }

        /// <summary>
        /// Gets or sets presentation message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets url of help
        /// </summary>
        public string UrlHelp { get; set; }

        #endregion
    }
}
