/*
 * Holds the settings needed to build a SQL Server connection string and checks them when an
 * instance is created. ConnectionStringFactory reads these properties, and ConnectionTarget tells
 * it whether to build a database-level or a server-instance string.
 */
using JalreRex.Infraestructura.Common;

namespace JalreRex.Infraestructura.Sql
{
 
    public class ConnectionInfo
    {
        /// <summary>
        /// The database name is checked as non-empty here, so instances built by this overload
        /// target a database. A user name is required only under Authentication; with Integrated
        /// security, user and password may be empty.
        /// </summary>
        public ConnectionInfo(string server, string database, string user, string password, ConnectionSecurityType securityType)
        {
            AssertionConcern.AssertArgumentNotEmpty(database, "Debe proporcionar el nombre de la base de datos.");

            if (securityType == ConnectionSecurityType.Authentication)
            {
                AssertionConcern.AssertArgumentNotEmpty(user, "Debe proporcionar el nombre de usuario.");
            }

            Server = server;
            Database = database;
            User = user;
            Password = password;
            SecurityType = securityType;
        }

        /// <summary>
        /// Leaves Database null, so ConnectionTarget reports ServerInstance.
        /// </summary>
        public ConnectionInfo(string server, string user, string password, ConnectionSecurityType securityType)
        {
            if (securityType == ConnectionSecurityType.Authentication)
            {
                AssertionConcern.AssertArgumentNotEmpty(user, "Debe proporcionar el nombre de usuario.");
            }

            Server = server;
            User = user;
            Password = password;
            SecurityType = securityType;
        }

        public string Server { get; }

        public string Database { get; }

        public string User { get; }

        public string Password { get; }

        public ConnectionSecurityType SecurityType { get; }

        /// <summary>
        /// Computed on each read: a null or empty Database gives ServerInstance, and any other
        /// value gives Database.
        /// </summary>
        public ConnectionTarget ConnectionTarget => (string.IsNullOrEmpty(Database)) ? ConnectionTarget.ServerInstance : ConnectionTarget.Database;
    }
}
