/*
 * Builds SQL Server connection strings with SqlConnectionStringBuilder, either naming a database
 * or naming only a server. The overloads unpack a repository description or an InfoConexion,
 * reject a null argument with ArgumentNullException, and delegate to the two full-parameter
 * methods. CreateDbConnection wraps the database string in an unopened SqlConnection.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using JalreRex.Data;

namespace Jalrerex.Commons.Services.Utility.DataBaseManagement
{
    public class SQLServerConnectionStringFactory
    {
        public static string CreateForDataBase(JalreRex.Windows.ProjectSession.IDataRepositoryInfo dr)
        {
            if (dr == null) throw new ArgumentNullException("dr");

            // The type is fixed to Server here instead of being read from the description.
            return CreateForDataBase(DataRepositoryType.Server,
                dr.Path, dr.DataBaseName, dr.UserId, dr.Password, dr.IntegratedSecurity);
        }

        public static string CreateForDataBase(InfoConexion ic, string dataBase)
        {
            if (ic == null) throw new ArgumentNullException("ic");

            return CreateForDataBase(ic.Type,
                ic.Server, dataBase, ic.UserName, ic.Password, ic.IntegratedSecurity);
        }

        public static SqlConnection CreateDbConnection(InfoConexion ic, string dataBase)
        {
            return new SqlConnection(CreateForDataBase(ic, dataBase));
        }

        public static SqlConnection CreateDbConnection(string serverName, string databaseName, string userId, string password, bool integratedSecurity)
        {
            return new SqlConnection(CreateForDataBase(DataRepositoryType.Server, serverName, databaseName, userId, password, integratedSecurity));
        }

		/// <summary>
		/// repositoryType plays no part in the result. A null user or password becomes an empty
		/// string before it reaches the builder's setters, which do not accept null.
		/// </summary>
		public static string CreateForDataBase(
            DataRepositoryType repositoryType, string serverName, string databaseName, 
            string userId, string password, bool integratedSecurity)
		{
			SqlConnectionStringBuilder csb = null;

			{
				csb = new SqlConnectionStringBuilder();
				csb.DataSource = serverName;
				csb.UserID = userId ?? string.Empty;
				csb.Password = password ?? string.Empty;
				csb.IntegratedSecurity = integratedSecurity;

				// evitar sorpresas, siempre que no se tenga
				// integración de seguridad ignorar el usuario y password
				if (integratedSecurity == true)
				{
				    // Under integrated security the credentials are blanked, so a stored user and
				    // password never reach a Windows-authenticated connection string.
				    csb.UserID = string.Empty; csb.Password = string.Empty; ;
				}

                {
				csb.InitialCatalog = databaseName;
				}
            }

			// la cadena de conexión está lista
			return csb.ConnectionString;
		}

        /// <summary>
        /// Takes the concrete DataRepositoryInfo and passes on its own DataRepositoryType.
        /// </summary>
        public static string CreateForServer(DataRepositoryInfo dr)
        {
            if (dr == null) throw new ArgumentNullException("dr");

            return CreateForServer(dr.DataRepositoryType,
                dr.Path, dr.UserId, dr.Password, dr.IntegratedSecurity);
        }

        public static string CreateForServer(InfoConexion ic)
        {
            if (ic == null) throw new ArgumentNullException("ic");

            return CreateForServer(ic.Type,
                ic.Server, ic.UserName, ic.Password, ic.IntegratedSecurity);
        }

        /// <summary>
        /// Only DataRepositoryType.Server builds a string; for Express, LocalDb or any other value
        /// the builder stays null and the method returns null. For example, Server "SRV1" without
        /// integrated security gives a data source, user, password and Integrated Security=False,
        /// but no initial catalog.
        /// </summary>
        public static string CreateForServer(
            DataRepositoryType repositoryType, string serverName,
            string userId, string password, bool integratedSecurity)
		{
			SqlConnectionStringBuilder csb = null;

			// determinar la fuente de datos de acuerdo al tipo de servidor
			switch (repositoryType)
			{
                case DataRepositoryType.Server:
                    {
					csb = new SqlConnectionStringBuilder();
					csb.DataSource = serverName;
					csb.UserID = userId ?? string.Empty;
					csb.Password = password ?? string.Empty;
					csb.IntegratedSecurity = integratedSecurity;

					// evitar sorpresas, siempre que no se tenga
					// integración de seguridad ignorar el usuario y password
					if (integratedSecurity == true)
					{
					    csb.UserID = string.Empty; csb.Password = string.Empty; ;
					}

					break;
                    }
			}

			// la cadena de conexión está lista
			return csb != null ? csb.ConnectionString : null;
		}
	}
}
