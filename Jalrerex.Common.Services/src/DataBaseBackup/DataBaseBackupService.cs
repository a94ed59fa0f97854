using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace Jalrerex.Common.Services.DataBaseBackup
{
    /// <summary>
    /// Backs up a SQL Server database into a compressed package and restores such packages through
    /// a SqlServerManager.
    /// </summary>
    public class DataBaseBackupService
    {
        private Jalrerex.Commons.Services.Utility.DataBaseManagement.SqlServerManager serverManager;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="DataBaseBackupService" />.
        /// </summary>
        /// <param name="serverManager">Administrados del servidor de SQLManagement</param>
        public DataBaseBackupService(SqlServerManager serverManager)
        {
        }

        /// <summary>
        /// Respalda la Base de Datos indicada.
        /// </summary>
        public void RespaldarBaseDeDatos(string nombreBaseDatosOrigen, string rutaDestinoArchivoZip)
        {
        }

        /// <summary>
        /// Restaura un respaldo indicado.
        /// </summary>
        /// <param name="rutaDeArchivoDeRespaldo">Ruta del archivo de respaldo.</param>
        /// <param name="nombreProyecto">Nombre del proyecto.</param>
        public void RestaurarRespaldo(string rutaDeArchivoDeRespaldo, string nombreProyecto)
        {
        }

        /// <summary>
        /// Restaura un respaldo existente.
        /// </summary>
        /// <param name="nombreBaseDatos">Nombre de la base de datos.</param>
        /// <param name="rutaDeBackup">Ruta de respaldo.</param>
        public void RestaurarBackupDeBaseDeDatos(string nombreBaseDatos, string rutaDeBackup)
        {
        }

        private void CrearArchivoComprimido(string localizacionDeRespaldo, string rutaDestinoArchivoZip)
        {
        }

        /// <summary>
        /// The bool tells whether the backup suits this server; the two strings fit the version
        /// pair IncompatibleWithServerDataBaseBackupException needs.
        /// </summary>
        private (bool, string, string) IsBackupCompatibleWithServer(string rutaDeArchivoDeRespaldo)
        {
            return default;
        }
    }
}
