using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace JalreRex.Gui.SQLServersDialog
{
    /// <summary>
    /// Folder chosen for the data. CarpetaPredefinida is write-only and supplies the preset value.
    /// </summary>
    public interface ICarpetaDeDatosView
    {
        string Carpeta { get; }
        string CarpetaPredefinida { set; }
        /// <summary>
        /// Connection details of a local data folder.
        /// </summary>
        InfoConexion GetInfo();
    }
}
