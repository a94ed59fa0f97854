/*
 * Checks whether a SQL Server instance accepts a connection by building a server-level connection
 * string through SQLServerConnectionStringFactory and opening it once; calls that list servers and
 * databases sit beside it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace JalreRex.Data.Conexiones
{
    public class BusquedaServidoresSqlService
    {
        /// <summary>
        /// Returns true when Open succeeds and false when it raises SqlException; any other
        /// exception propagates. The using block disposes the connection in every case.
        /// </summary>
        public static bool ConectarConServidor(string serverName, string userName = null, string password = null, bool usarSeguridadIntegrada = true)
        {
            bool verifica;
            String connString = SQLServerConnectionStringFactory.CreateForServer(DataRepositoryType.Server,
                serverName, userName, password, usarSeguridadIntegrada);
            using (SqlConnection conn = new SqlConnection(connString))
            {
                try
                {
                    conn.Open();
                    verifica = true;
                }
                catch (SqlException)
                {
                    return false;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return verifica;
        }

        public List<string> ObtenerServidores()
        {
            return null;
        }
        public List<string> ObtenerBasesDatos(InfoConexion infoConexion)
        {
            return new List<string>();
        }
    }
}
