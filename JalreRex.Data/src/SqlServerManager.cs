/*
 * Holds an SMO Server handle, takes a server connection string, and offers to drop a database by
 * name.
 */
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;

namespace JalreRex.Data
{
    public class SqlServerManager
    {
        private readonly Server server;

        public SqlServerManager(string serverConnectionString)
        {
        }

        public void DropDataBase(string dataBaseName)
        {
        }
    }
}
