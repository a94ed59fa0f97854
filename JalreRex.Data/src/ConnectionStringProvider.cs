/*
 * Turns the repository description given at construction into a SQL Server connection string. It
 * reads that description's fields on each call, so later changes to them show up. It also carries
 * two settable string dictionaries and a provider-name method that derived classes can override.
 */
using System;
using System.Collections.Generic;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace JalreRex.Data
{
    public class ConnectionStringProvider
    {
        readonly IDataRepositoryInfo dataRepositoryInfo;

        /// <summary>
        /// Null until a caller assigns the property; nothing in this class fills it.
        /// </summary>
        private Dictionary<string, string> connectionStringTemplates;
        public Dictionary<string, string> ConnectionStringTemplates
        {
          get { return connectionStringTemplates; }
          set { connectionStringTemplates = value; }
        }

        private Dictionary<string, string> dbConnectionProviders;
        public Dictionary<string, string> DbConnectionProviders
        {
          get { return dbConnectionProviders; }
          set { dbConnectionProviders = value; }
        }

        public ConnectionStringProvider(IDataRepositoryInfo dataRepositoryInfo)
        {
            this.dataRepositoryInfo = dataRepositoryInfo;
        }

        public virtual string GetConnectionString()
        {
            return SQLServerConnectionStringFactory.CreateForDataBase(dataRepositoryInfo.DataRepositoryType,
                dataRepositoryInfo.Path, dataRepositoryInfo.DataBaseName, dataRepositoryInfo.UserId,
                dataRepositoryInfo.Password, dataRepositoryInfo.IntegratedSecurity);
        }

        /// <summary>
        /// The base version always throws InvalidOperationException; because it is virtual, a
        /// derived class can supply a provider name.
        /// </summary>
        public virtual string GetDbConnectionProvider()
        {
            throw new InvalidOperationException("GetDbConnectionProvider() no ha sido implementado");
        }
    }
}
