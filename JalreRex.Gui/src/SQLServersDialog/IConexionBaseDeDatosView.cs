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
        /// Engine, server and database of the connection, or null while none is set.
        /// </summary>
        ConexionConBaseDeDatos ConexionConBD { get; }
        /// <summary>
        /// Connection details of the server login entered.
        /// </summary>
        InfoConexion GetInfo();
    }
}
