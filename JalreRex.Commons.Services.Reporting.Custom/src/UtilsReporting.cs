using System;
using System.Windows.Forms;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Utilerías de los reportes.
    /// </summary>
    public static class UtilsReporting
    {
        /// <summary>
        /// Convierte una bandera escrita en texto ("S", "Si", "True", "1") a booleano; cualquier otro texto es falso.
        /// </summary>
        public static bool ConvierteCadenaABoolean(string cadena)
        {
            switch ((cadena ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "S":
                case "SI":
                case "SÍ":
                case "TRUE":
                case "1":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Pide al usuario una carpeta.
        /// </summary>
        public static DialogResult AskPath(string description, out string folderSelected)
        {
            using (var dialog = new FolderBrowserDialog { Description = description })
            {
                DialogResult result = dialog.ShowDialog();
                folderSelected = result == DialogResult.OK ? dialog.SelectedPath : null;
                return result;
            }
        }
    }
}
