namespace JalreRex.Commons.Services.DataBackup
{
    using System.Windows.Forms;

    /// <summary>
    /// Forma vacía del sistema cuya instancia toma el convertidor de una versión; el respaldo solo
    /// la pide después de generar las bases (nada en el código dice qué más hace el convertidor).
    /// </summary>
    public class Form01 : Form
    {
        /// <summary>
        /// Esta forma, preparada para la versión dada (queda en su Tag).
        /// </summary>
        public Form01 GetInstanceForConverter(string version)
        {
            Tag = version;
            return this;
        }
    }
}
