/*
 * Moves report header files from the local reports folder into the application headers folder,
 * creating the target folder when needed, and then runs the base update. Nothing is moved when the
 * reports folder does not exist. Both folder paths come from a PathProviderService built with
 * fixed arguments.
 */
using System;
using System.IO;
using System.Linq;
using JalreRex.Commons.Services;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_64 : JalreRex.DataBaseUpdate.BasicUpdateStrategy
    {
        /// <summary>
        /// Procesa la actualización de los archivos de encabezado en la aplicación versiones menores a 2017
        /// Dada la característica actual de los encabezados o headers.
        /// </summary>
        public override void Update(string version)
        {
            PathProviderService pathProvider = GetPathProvider();
            if (Directory.Exists(pathProvider.LocalReportsPath))
            {
                InitDirectory(pathProvider.ApplicationHeadersPath);
                CopyDirectoryFiles(pathProvider.LocalReportsPath, pathProvider.ApplicationHeadersPath);
            }
            base.Update(version);
        }

        private PathProviderService GetPathProvider()
        {
            return new PathProviderService("Jalrerex\\2015\\Propuestas", "Plantillas", "Formatos", "Usuario", "Sistema", "Reportes", "Encabezados");
        }

        private void InitDirectory(string directory)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        /// <summary>
        /// Only the top-level files of the source folder are examined. A file matches when its
        /// extension contains 'xml' case-sensitively and its name contains '_Reportes', or when its
        /// lowercased extension contains 'encabezado'. For example, 'Obra_Reportes.xml' moves but
        /// 'Obra_Reportes.XML' does not. Each match is copied with overwrite and then deleted, so
        /// it ends up moved even if the target already holds that name.
        /// </summary>
        private void CopyDirectoryFiles(string sourceDirectory, string destinyDirectory)
        {
            DirectoryInfo di = new DirectoryInfo(sourceDirectory);
            FileInfo[] directoryFiles = di.GetFiles();

            foreach (FileInfo file in directoryFiles)
            {
                if ((file.Extension.Contains("xml") && file.Name.Contains("_Reportes"))
                    || file.Extension.ToLower().Contains("encabezado"))
                {
                    string destFileName = Path.Combine(destinyDirectory, file.Name);
                    file.CopyTo(destFileName, true);
                    file.Delete();
                }
            }
        }
    }
}
