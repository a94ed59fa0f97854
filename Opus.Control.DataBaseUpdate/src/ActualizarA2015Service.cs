/*
 * Reads the Version value from DataBaseConfig and, if it is one of the old version keys in
 * VersionMappings, rewrites it to the paired new version. Any other value, including one that is
 * already a mapped new version, leaves the table unchanged. The connection is opened and closed
 * within the one call.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Data;
using JalreRex.Windows.ProjectSession;

namespace Opus.Control.DataBaseUpdate
{
    public class ActualizarA2015Service
    {
        public static readonly Dictionary<string, string> VersionMappings = new Dictionary<string, string>
        {
            { "1.0.0.77", "3.0.0.1" },
            { "1.0.0.78", "3.0.0.2" },
            { "1.0.0.79", "3.0.0.3" },
            { "1.0.0.80", "3.0.0.4" },
            { "1.0.0.81", "3.0.0.5" },
            { "1.0.0.82", "3.0.0.6" },
        };

        public void ActualizarBaseDeDatos(DataRepositoryInfo databaseInfo)
        {
            string connectionString = SQLServerConnectionStringFactory.CreateForDataBase(databaseInfo);

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                try
                {
                    SqlCommand command = new SqlCommand("select Version from DataBaseConfig", connection);
                    command.CommandType = System.Data.CommandType.Text;
                    string version = command.ExecuteScalar().ToString();
                    // A version that is neither a key nor a value is not handled by this mapping
                    // and is left alone.
                    if (!VersionMappings.ContainsKey(version) && !VersionMappings.ContainsValue(version))
                    {
                        return;
                    }

                    // A value match means the mapping has already been applied.
                    if (VersionMappings.ContainsValue(version))
                    {
                        return;
                    }
                    
                    // The update has no WHERE clause, so every DataBaseConfig row receives the
                    // mapped version.
                    string cmdText = string.Format("update DataBaseConfig set Version = '{0}'", VersionMappings[version]);
                    command.CommandText = cmdText;

                    command.ExecuteNonQuery();
                }
                finally
                {
                    connection.Close();
                }
            }
        }
    }
}
