using System;

namespace Jalrerex.Common.Services.DataBaseBackup
{
    /// <summary>
    /// Represents the database version conflict for restore operation.
    /// </summary>
    public class IncompatibleWithServerDataBaseBackupException : Exception
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="IncompatibleWithServerDataBaseBackupException" />.
        /// </summary>
        /// <param name="versionBd">Version of Backup Restore.</param>
        /// <param name="versionServer">Version of the SQL Server.</param>
        public IncompatibleWithServerDataBaseBackupException(string versionBd, string versionServer)
        {
            // Both versions are kept only to build Message; the base Exception receives no
            // message.
            this.versionBd = versionBd;
            this.versionServer = versionServer;
        }

        /// <summary>
        /// Built from both versions on each read; a null version shows as empty parentheses in the
        /// text.
        /// </summary>
        public override string Message => $"La versión de la base de datos que intenta restaurar ({this.versionBd}) es mas reciente que la versión del SQL Server donde actualmente esta instalada ({this.versionServer}). Verifique o actualice la versión del SQL Server en el que realiza la operación.";

        private readonly string versionBd;
        private readonly string versionServer;
    }
}
