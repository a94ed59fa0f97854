/*
 * Turns a ConnectionInfo into a SQL Server connection string by filling one of the format
 * templates below. CreateConnection dispatches on the connection target. The database path also
 * checks whether the database name is a file path; if it is, it builds a LocalDB attach string
 * instead of a server string.
 */
using System.IO;

namespace JalreRex.Infraestructura.Sql
{
    public static class ConnectionStringFactory
    {
        const string DatabaseConnectionStringWithIntegratedSecurity = "server={0}; database={1}; integrated security=SSPI;";
        const string DatabaseConnectionStringWithAuthentication = "server={0}; database={1}; user id={2}; password={3}; Trusted_Connection=false";
        const string ServerInstanceConnectionStringWithIntegratedSecurity = "server={0}; integrated security=SSPI;";
        const string ServerInstanceConnectionStringWithAuthentication = "server={0}; user id={1}; password={2}; Trusted_Connection=false";
        /// <summary>
        /// Used when the database name is a file path. Server, User and Password are ignored, and
        /// the file is attached to a fixed LocalDB instance with integrated security.
        /// </summary>
        const string LocalDbInstanceAttachDb = @"Data Source = (LocalDB)\OpusLocal;AttachDbFileName=""{0}"";Integrated Security=True;MultipleActiveResultSets=True";



        public static string CreateConnection(ConnectionInfo connectionInfo)
        {
            return (connectionInfo.ConnectionTarget != ConnectionTarget.ServerInstance) ? CreateDatabaseConnection(connectionInfo) : CreateServerInstanceConnection(connectionInfo);
        }

        public static string CreateServerInstanceConnection(ConnectionInfo connectionInfo)
        {
            // Any security type other than Integrated falls back to user id and password.
            if (connectionInfo.SecurityType != ConnectionSecurityType.Integrated)
            {
                return string.Format(ServerInstanceConnectionStringWithAuthentication, connectionInfo.Server, connectionInfo.User, connectionInfo.Password);
            }
            return string.Format(ServerInstanceConnectionStringWithIntegratedSecurity, connectionInfo.Server);
        }

        public static string CreateDatabaseConnection(ConnectionInfo connectionInfo)
        {
            string result;

            if (IsDataBaseOfLocaldb(connectionInfo.Database))
            {
                result = string.Format(LocalDbInstanceAttachDb, connectionInfo.Database);
            }
            else
            {
                result = connectionInfo.SecurityType == ConnectionSecurityType.Integrated
                    ? string.Format(DatabaseConnectionStringWithIntegratedSecurity, connectionInfo.Server, connectionInfo.Database)
                    : string.Format(DatabaseConnectionStringWithAuthentication, connectionInfo.Server, connectionInfo.Database, connectionInfo.User, connectionInfo.Password);
            }

            return result;
        }


        private static bool IsDataBaseOfLocaldb(string databaseName)
        {
            // A bare name such as "Sales" equals its own file name, so the comparison gives 0 and
            // the result is false. "C:\Data\Sales.mdf" reduces to "Sales.mdf", so the two differ
            // and the name is treated as a LocalDB file. The comparison is case-sensitive.
            return string.Compare(Path.GetFileName(databaseName), databaseName) != 0;
        }

    }
}
