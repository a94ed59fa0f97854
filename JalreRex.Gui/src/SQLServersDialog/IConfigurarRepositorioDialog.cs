/*
 * Dialog contract exposing the chosen repository type and two sub-views: server connection and
 * local data folder.
 */
using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace JalreRex.Gui.SQLServersDialog
{
    public interface IConfigurarRepositorioDialog
    {
        DataServerType TipoRepositorio { get; }
        IConexionBaseDeDatosView ConexionBaseDeDatosView { get; }
        ICarpetaDeDatosView CarpetaDeDatosView { get; }
    }
}
