/*
 * Builds the full path of the control settings file under CommonApplicationData. When the file is
 * missing, it creates the folder and a default file, and only then opens a ParametersManager on
 * the relative name ArchivoConfiguracion. ExplorerReportSettings reads and writes its one
 * parameter through that same manager, and Save writes the manager out.
 */
using System;
using System.IO;
using JalreRex.Commons.Services;

namespace Opus.Control.Commons.ConfigSettings
{
    /// <summary>
    /// The control module's machine settings, kept in one ParametersManager file under
    /// CommonApplicationData (written with defaults on a first run, as SettingsModulo1 does).
    /// </summary>
    public class SettingsModulo2
    {
        private const string ArchivoConfiguracion = @"2022\Control\Control.config";

        public readonly ParametersManager paramsManager;
        public ExplorerReportSettings ExplorerReportParams;

        public SettingsModulo2()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Jalrerex\" + ArchivoConfiguracion);
            if (!File.Exists(path))
            {
                // CreateDirectory makes any missing parent folders and does nothing when the
                // folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                new ParametersManager().SaveToFile(path);
            }

            paramsManager = new ParametersManager(ArchivoConfiguracion);
            ExplorerReportParams = new ExplorerReportSettings(paramsManager);
        }

        /// <summary>
        /// The report explorer's root folder.
        /// </summary>
        public struct ExplorerReportSettings
        {
            private readonly ParametersManager parameters;

            public ExplorerReportSettings(ParametersManager parametersManager)
            {
                parameters = parametersManager;
            }

            public string PathCarpetaRaiz
            {
                // A missing PathCarpetaRaiz falls back to Personal\Jalrerex\Control de
                // obra\Formatos y reportes; whatever is stored comes back through ToString.
                get { return parameters.GetParameter("PathCarpetaRaiz", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Jalrerex", "Control de obra", "Formatos y reportes")).ToString(); }
                set { parameters.AddOrUpdate("PathCarpetaRaiz", value); }
            }
        }

        public void Save()
        {
            paramsManager.Save();
        }
    }
}
