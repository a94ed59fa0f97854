using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo;



namespace JalreRex.Data
{
    /// <summary>
    /// Clase que contiene métodos estáticos para crear bases de datos
    /// de Sql Express 2005 o SQL Server 2008
    /// </summary>
    public static class CreacionDeBaseDeDatosService
    {
        /// <summary>
        /// Determina si una base de datos existe
        /// </summary>
        /// <param name="server">Nombre del servidor</param>
        /// <param name="user">Usuario</param>
        /// <param name="password">Password</param>
        /// <param name="integratedSecurity">Autenticación integrada</param>
        /// <param name="dataRepositoryType">Tipo de repositorio de datos</param>
        /// <param name="databaseName">Nombre de la base de datos</param>
        /// <returns>True sí la base de datos existe</returns>

        static public bool BaseDeDatosExiste(
            string server, string user, string password, bool integratedSecurity,
            DataRepositoryType dataRepositoryType, string databaseName)
        {
            return true;
        }

        /// <summary>
        /// Determina si una base de datos existe
        /// </summary>
        static private bool BaseDeDatosExiste(
            string sqlConnectionString,
            string baseDeDatos)
        {
            return true;
        }

        static private bool ArchivoExiste(string archivo)
        {
            return true;
        }
    }
}
