/*
 * Two named choices for which folder kind holds settings.
 */
namespace JalreRex.Commons.Services
{
    public enum FolderForSettings
    {
        /// <summary>
        /// Listed first, so it is zero and the enum's default.
        /// </summary>
        CommonAplicationData,
        LocalApplicationData
    }
}
