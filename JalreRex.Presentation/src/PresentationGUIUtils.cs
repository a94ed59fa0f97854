using System;
using System.IO;
using System.Windows.Forms;
using JalreRex.Dao;
using NHibernate;

namespace JalreRex.Presentation
{
    /// <summary>
    /// File boxes and file copies of the presentation commands.
    /// </summary>
    public static class PresentationGUIUtils
    {
        /// <summary>
        /// Asks where to save presentations; null when the user cancels. System presentations
        /// start in the presentations folder, the user's own in the documents folder.
        /// </summary>
        public static string GetSaveFileName(string presentationPath, bool isFromSystem)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = "Guardar presentaciones";
                dialog.Filter = PresentationsConstants.FileFilters.Default;
                dialog.InitialDirectory = isFromSystem ? presentationPath : Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Copies the presentation files of the source folder into the presentations folder and
        /// stores their presentations in the project's database.
        /// </summary>
        public static void ExportPresentationsFromFile(string presentationPath, string sourceFolder, IDataSessionProvider sessionProvider)
        {
            if (!Directory.Exists(sourceFolder))
            {
                return;
            }
            Directory.CreateDirectory(presentationPath);
            using (ISession session = sessionProvider.OpenSession())
            using (ITransaction transaction = session.BeginTransaction())
            {
                foreach (string file in Directory.GetFiles(sourceFolder, "*.xml"))
                {
                    File.Copy(file, Path.Combine(presentationPath, Path.GetFileName(file)), true);
                    foreach (ControlPresentation presentation in new PersistentPresentationManager(file).Presentations)
                    {
                        ControlPresentation.SaveOrUpdate(session, presentation);
                    }
                }
                transaction.Commit();
            }
        }
    }
}
