namespace Jalrerex.Commons.Services.Utility.DataBaseManagement
{
    /// <summary>
    /// Cliente del programa: el respaldo lee las cadenas de conexión "PRO - ..." o, para Connect, "EXP - ...".
    /// </summary>
    public enum TipoCliente
    {
        Pro,
        Connect
    }
}
