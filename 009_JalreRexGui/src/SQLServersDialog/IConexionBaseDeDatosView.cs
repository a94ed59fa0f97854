using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace JalreRex.Gui.SQLServersDialog
{
    /// <summary>
    /// Server login settings. SeguridadIntegrada selects integrated Windows authentication instead
    /// of Usuario and Contrasenia.
    /// </summary>
    public interface IConexionBaseDeDatosView
    {
        string Servidor { get; }
        string Usuario { get; }
        string Contrasenia { get; }
        bool SeguridadIntegrada { get; }
        /// <summary>
        /// Connection details of the server login entered.
        /// </summary>
        InfoConexion GetInfo();
    }
}
