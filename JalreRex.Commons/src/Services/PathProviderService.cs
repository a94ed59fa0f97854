using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace JalreRex.Commons.Services
{
    /// <summary>
    /// Builds absolute paths from a special folder, the relative system path and one of the
    /// configured relative folder names. It only composes strings and never checks for or creates
    /// folders. Example: with relative system path "App" and reports path "Reports",
    /// ApplicationReportsPath is "&lt;common app data&gt;\App\Reports".
    /// </summary>
    public class PathProviderService
    {
        private readonly string relativeSystemPath;
        private readonly string relativeTemplatesPath;
        private readonly string relativeFormatsPath;
        private readonly string relativeUserFormatsPath;
        private readonly string relativeSystemFormatsPath;
        private readonly string relativeReportsPath;
        private readonly string relativeHeadersPath;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PathProviderService(
            string relativeSystemPath,
            string relativeTemplatesPath,
            string relativeFormatsPath,
            string relativeUserFormatsPath,
            string relativeSystemFormatsPath,
            string relativeReportsPath,
            string relativeHeadersPath)
        {
            // Values are stored as given. A null value is accepted here and only fails later, when
            // Path.Combine receives it in a getter.
            this.relativeSystemPath = relativeSystemPath;
            this.relativeTemplatesPath = relativeTemplatesPath;
            this.relativeFormatsPath = relativeFormatsPath;
            this.relativeUserFormatsPath = relativeUserFormatsPath;
            this.relativeSystemFormatsPath = relativeSystemFormatsPath;
            this.relativeReportsPath = relativeReportsPath;
            this.relativeHeadersPath = relativeHeadersPath;
        }

        /// <summary>
        /// Ruta absoluta a la carpeta de CommondAppData de la aplicación.
        /// </summary>
        public string CommonApplicationPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Resolved on every read rather than cached, so the result follows the current
                // machine and user folders.
                return GetSpecialPath(Environment.SpecialFolder.CommonApplicationData, string.Empty);
            }
        }

        /// <summary>
        /// Ruta absoluta a la carpeta de informes de la aplicación.
        /// </summary>
        public string ApplicationReportsPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string commonPath = CommonApplicationPath;
                // Path.Combine drops the left side when the right side is rooted. A rooted
                // relative path would therefore replace the application folder entirely.
                return Path.Combine(commonPath, this.relativeReportsPath);
            }
        }

        /// <summary>
        /// Ruta absoluta a la pagina de encabezado y pie de pagina de la aplicación.
        /// </summary>
        public string ApplicationHeadersPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string commonPath = CommonApplicationPath;
                return Path.Combine(commonPath, this.relativeHeadersPath);
            }
        }

        /// <summary>
        /// Ruta absoluta a la carpeta de plantillas de la aplicación.
        /// </summary>
        public string ApplicationTemplatesPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string commonPath = CommonApplicationPath;
                return Path.Combine(commonPath, this.relativeTemplatesPath);
            }
        }

        /// <summary>
        /// Ruta absoluta a la carpeta de LocalApplicationData de la aplicación.
        /// </summary>
        public string LocalApplicationPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetSpecialPath(Environment.SpecialFolder.LocalApplicationData, string.Empty);
            }
        }

        /// <summary>
        /// Ruta absoluta a la carpeta de formatos en CommondAppData de la aplicación.
        /// </summary>
        [Obsolete]
        public string ApplicationFormatsPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string commonPath = CommonApplicationPath;
                return Path.Combine(commonPath, this.relativeFormatsPath);
            }
        }

        /// <summary>
        /// Ruta absoluta a la carpeta de formatos en LocalApplicationData de la aplicación.
        /// </summary>
        [Obsolete]
        public string LocalApplicationFormatsPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string localPath = LocalApplicationPath;
                return Path.Combine(localPath, this.relativeFormatsPath);
            }
        }

        /// <summary>
        /// Ruta absoluta a la carpeta de la localapplicationdata de la aplicación de formatos de sistema de usuario.
        /// </summary>
        [Obsolete]
        public string LocalApplicationSystemFormatsPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This nests one level deeper than the other paths: "<local app
                // data>\<system>\<formats>\<system formats>".
                string localFormatsPath = LocalApplicationFormatsPath;

                return Path.Combine(localFormatsPath, this.relativeSystemFormatsPath);
            }
        }

        /// <summary>
        /// Ruta absoluta a la carpeta de la localapplicationdata de la aplicación de formatos de usuario.
        /// </summary>
        [Obsolete]
        public string LocalApplicationUserFormatsPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Shares the formats parent with LocalApplicationSystemFormatsPath. If both
                // relative names are equal, user and system formats resolve to the same folder.
                string localFormatsPath = LocalApplicationFormatsPath;

                return Path.Combine(localFormatsPath, this.relativeUserFormatsPath);
            }
        }

        /// <summary>
        /// Ruta absoluta a la carpeta de la localapplicationdata de la aplicación de plantillas.
        /// </summary>
        [Obsolete]
        public string LocalApplicationTemplatesPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string localPath = LocalApplicationPath;
                return Path.Combine(localPath, this.relativeTemplatesPath);
            }
        }

        /// <summary>
        /// Ruta absoluta a la carpeta de la localapplicationdata de la aplicación de informes.
        /// </summary>
        [Obsolete]
        public string LocalReportsPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string localPath = LocalApplicationPath;
                return Path.Combine(localPath, this.relativeReportsPath);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSpecialPath(Environment.SpecialFolder specialFolder, string fileName)
        {
            string nodePath = Environment.GetFolderPath(specialFolder);
            // Every path this class builds starts here, so changing the relative system path moves
            // all of them at once.
            string jalrerexPath = Path.Combine(nodePath, this.relativeSystemPath);

            // Every call in this class passes an empty name, so the application folder itself is
            // what gets returned.
            if (!string.IsNullOrEmpty(fileName))
            {
                return Path.Combine(jalrerexPath, fileName);
            }

            return jalrerexPath;
        }
    }
}
