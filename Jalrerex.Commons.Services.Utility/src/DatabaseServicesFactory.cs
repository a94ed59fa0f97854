namespace Jalrerex.Commons.Services.Utility.DataBaseManagement
{
    using System;
    using System.IO;

    /// <summary>
    /// Builds the database-management services for a connection: LocalDB or a SQL Server.
    /// </summary>
    public class DatabaseServicesFactory
    {
        public static bool ServerIsLocaldb(string nameServer)
        {
            return nameServer != null && nameServer.StartsWith("(LocalDB)", StringComparison.OrdinalIgnoreCase);
        }

        public static SqlServerManager BuildSqlServerManagerFromInfoConexion(InfoConexion infoConexion)
        {
            if (ServerIsLocaldb(infoConexion.Server))
                return new SqlServerManagerLocaldb(infoConexion);
            else
                return new SqlServerManagerServer(infoConexion);
        }

        public static DatabaseDiscoveryService BuildDatabaseDiscoveryServiceFromInfoConexion(InfoConexion infoConexion)
        {
            return new DatabaseDiscoveryService(infoConexion);
        }

        /// <summary>
        /// For LocalDB the name becomes an .mdf in the connection's folder; for a server it is
        /// returned unchanged.
        /// </summary>
        public static string BuildDatabaseNameFromInfoConexion(InfoConexion infoConexion, string databaseName)
        {
            if (ServerIsLocaldb(infoConexion.Server))
                return Path.ChangeExtension(Path.Combine(infoConexion.Folder, databaseName), ".mdf");
            else
                return databaseName;
        }
    }
}
