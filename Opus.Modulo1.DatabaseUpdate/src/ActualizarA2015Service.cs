/*
 * Moves the database's stored version from an old number to its new equivalent. It builds a SQL
 * Server connection from the repository info and reads `DataBaseConfig.Version`. If that value is
 * a key of `VersionMappings`, it writes back the mapped value. Any other value is left unchanged.
 * The connection is opened inside the `using` block and closed in `finally`.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Windows.ProjectSession;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class ActualizarA2015Service
    {
        /// <summary>
        /// Maps each old version string to its replacement. The keys are the versions that still
        /// need rewriting. A database that already holds one of the values has already been
        /// converted.
        /// </summary>
        public static readonly Dictionary<string, string> VersionMappings = new Dictionary<string, string>
        {
            {"1.0.0.175", "3.0.0.1"},
            {"1.0.0.176", "3.0.0.2"},
            {"1.0.0.177", "3.0.0.3"},
            {"1.0.0.178", "3.0.0.4"}
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ActualizarBaseDeDatos(IDataRepositoryInfo databaseInfo)
        {
            // The factory can return null for unusable connection data, which is turned into an
            // exception before anything is opened.
            var connection = SQLServerConnectionStringFactory.CreateDbConnection(databaseInfo.Path, databaseInfo.DataBaseName, databaseInfo.UserId, databaseInfo.Password, databaseInfo.IntegratedSecurity);

            if (connection == null)
            {
                throw new System.InvalidOperationException("Los datos de conexión no son validos.");
            }

            using (connection)
            {
                connection.Open();
                try
                {
                    var command = new SqlCommand("select Version from DataBaseConfig", connection);

                    command.CommandType = System.Data.CommandType.Text;

                    // `ExecuteScalar` returns the first column of the first row, so only one
                    // `Version` value is looked at.
                    var oldVersion = command.ExecuteScalar().ToString();

                    if (!VersionMappings.ContainsKey(oldVersion) && !VersionMappings.ContainsValue(oldVersion))
                    {
                        return;
                    }

                    if (VersionMappings.ContainsValue(oldVersion))
                    {
                        return;
                    }

                    // The UPDATE has no WHERE clause, so every row of `DataBaseConfig` gets the
                    // new version.
                    var query = string.Format("update DataBaseConfig set Version = '{0}'", VersionMappings[oldVersion]);

                    command.CommandText = query;

                    command.ExecuteNonQuery();
                }
                finally
                {
                    // The connection is closed here even on failure; the enclosing `using` then
                    // disposes it.
                    connection.Close();
                }
            }
        }
    }
}
