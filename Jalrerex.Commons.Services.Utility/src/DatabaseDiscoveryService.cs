/*
 * Lists the databases of a server by reading sys.databases through a connection to master, keeps
 * those the caller's predicate accepts and wraps each as a ProjectSessionInfoBase with the given
 * module. All names are read and the connection is closed before any validation runs, so the
 * predicate can open connections of its own. System databases are left out unless asked for.
 */
namespace Jalrerex.Commons.Services.Utility.DataBaseManagement
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using Jalrerex.Windows.ProjectSession;

    /// <summary>
    /// Finds the project databases of a server: every database that the caller's validation
    /// accepts.
    /// </summary>
    public class DatabaseDiscoveryService
    {
        private const string QueryDatabases = @"SELECT name FROM sys.databases";

        /// <summary>
        /// Consulted only when incluirBasesDeSistema is false.
        /// </summary>
        private static readonly string[] BasesDeSistema = { "master", "model", "msdb", "tempdb" };

        private readonly InfoConexion infoConexion;

        public DatabaseDiscoveryService(InfoConexion infoConexion)
        {
            this.infoConexion = infoConexion;
        }

        public List<ProjectSessionInfoBase> GetProjectList(string modulo, bool incluirBasesDeSistema, Func<string, InfoConexion, bool> customValidationProject)
        {
            var nombres = new List<string>();
            using (SqlConnection conn = SQLServerConnectionStringFactory.CreateDbConnection(this.infoConexion, "master"))
            {
                conn.Open();
                using (var reader = new SqlCommand(QueryDatabases, conn).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        nombres.Add(reader.GetString(0));
                    }
                }
            }

            var result = new List<ProjectSessionInfoBase>();
            foreach (var nombre in nombres)
            {
                // The comparison ignores case, so a database listed as MASTER is skipped as well.
                if (!incluirBasesDeSistema && Array.Exists(BasesDeSistema, b => string.Equals(b, nombre, StringComparison.OrdinalIgnoreCase)))
                    continue;
                if (EsProyecto(nombre, customValidationProject))
                    result.Add(new ProjectSessionInfoBase { DataBaseName = nombre, Modulo = modulo });
            }

            return result;
        }

        private bool EsProyecto(string nombre, Func<string, InfoConexion, bool> customValidationProject)
        {
            try
            {
                // A null predicate accepts every database, a SqlException from the predicate
                // counts as a rejection, and any other exception reaches GetProjectList's caller.
                return customValidationProject == null || customValidationProject(nombre, this.infoConexion);
            }
            catch (SqlException)
            {
                // A database without the project tables is no project.
                return false;
            }
        }
    }
}
