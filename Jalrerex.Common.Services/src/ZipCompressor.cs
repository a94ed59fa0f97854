using Jalrerex.Commons.Services.Utility.Exceptions;
using Jalrerex.Common.Services.Properties;
using Ionic.Zip;
using System.Collections.Generic;
using System.Linq;

namespace Jalrerex.Common.Services
{
    /// <summary>
    /// Wraps DotNetZip to write files with custom metadata into one zip, read that metadata back,
    /// and extract packages.
    /// </summary>
    internal class ZipCompressor
    {
        /// <summary>
        /// It packs the given files into a zip file.
        /// </summary>
        /// <param name="zipFileTargetLocation">Zip file target location.</param>
        /// <param name="filesToCompress">The files to compress.</param>
        /// <param name="customInfo">The custom information to store.</param>
        public void Pack(string zipFileTargetLocation, Dictionary<string, string> filesToCompress, Dictionary<string, string> customInfo)
        {
        }

        /// <summary>
        /// Gets the custom information from the compressed file passed as parameter.
        /// </summary>
        /// <returns>Returns the custom information stored in the zip file.</returns>
        /// <param name="zipFileTargetLocation">Zip file target location.</param>
        public Dictionary<string, string> GetCustomInfo(string zipFileTargetLocation)
        {
            return null;
        }

        public string GetBackupFileName(string filePathPaquete)
        {
            return null;
        }

        /// <summary>
        /// Extracts the package at zipFilePath into the folder targetExtractPath.
        /// </summary>
        public void Extract(string zipFilePath, string targetExtractPath)
        {
        }
    }
}
