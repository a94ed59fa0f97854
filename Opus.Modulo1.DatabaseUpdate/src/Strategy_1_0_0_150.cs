using System;
using System.Data.SqlClient;
using System.IO;
using JalreRex.Commons.Services;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_1_0_0_150 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            var pathProvider = GetPathProvider();
            // The steps below are skipped both when the local file is recent and when it does not
            // exist at all.
            if (!EnNecesarioActualizar(pathProvider))
            {
                return; // Esta versión ya está actualizada
            }

            ActualizarFormatosSistema(pathProvider);
            BorrarFormatosUsuario(pathProvider);
            BorrarSkins(pathProvider);
        }

        #region Private

        private bool EnNecesarioActualizar(PathProviderService pathProvider)
        {
            var file = new FileInfo(Path.Combine(pathProvider.LocalApplicationSystemFormatsPath, "DefaultFormat.xml"));
            var createDate = new DateTime(2013, 06, 06); // La fecha del formato de sistema corregido
            if (file.Exists)
            {
                // Only the date part is compared, so a file created late on the day before the
                // cutoff still counts as old.
                return file.CreationTime.Date < createDate;
            }

            return false;
        }

        private void ActualizarFormatosSistema(PathProviderService pathProvider)
        {
            // Every local *.xml system format is deleted before the copy, so DefaultFormat.xml is
            // the only one left afterwards.
            var source = new DirectoryInfo(pathProvider.LocalApplicationSystemFormatsPath);
            foreach (var destFile in source.GetFiles("*.xml"))
            {
                destFile.Delete();
            }

            var file = new FileInfo(Path.Combine(pathProvider.ApplicationFormatsPath, "DefaultFormat.xml"));
            var destinationPath = Path.Combine(pathProvider.LocalApplicationSystemFormatsPath, "DefaultFormat.xml");
            // If the application copy is missing, this throws after the local formats are already
            // deleted.
            file.CopyTo(destinationPath, true);
        }

        private void BorrarFormatosUsuario(PathProviderService pathProvider)
        {
            var source = new DirectoryInfo(pathProvider.LocalApplicationUserFormatsPath);
            foreach (var destFile in source.GetFiles("*.xml"))
            {
                destFile.Delete();
            }
        }

        private void BorrarSkins(PathProviderService pathProvider)
        {
            var source = new DirectoryInfo(pathProvider.LocalApplicationPath);
            // Only top-level *.dat files are removed, because GetFiles with a pattern does not
            // search subfolders.
            foreach (var destFile in source.GetFiles("*.dat"))
            {
                destFile.Delete();
            }
        }

        private PathProviderService GetPathProvider()
        {
            return new PathProviderService("Jalrerex\\Propuestas", "Plantillas", "Formatos", "Usuario", "Sistema",
                                           "Reportes", "Encabezados");
        }

        #endregion
    }
}
