/*
 * Serializable description of a saved SQL Server connection: server, credential mode, user and
 * password, server kind, default flag and a LocalDB folder. It can be built from parts or from a
 * repository description. It gives a display string and converts back into a DataRepositoryInfo
 * for the data layer.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization;
using JalreRex.Data;

namespace Jalrerex.Commons.Services.Utility.DataBaseManagement
{
    [DataContract]
	public class InfoConexion
    {
        public InfoConexion()
        {
        }

        public InfoConexion(string server, string userName = null, string password = null, bool integratedSecurity = true, string folder = null)
        {
            this.server = server;
            this.userName = userName;
            this.password = password;
            this.integratedSecurity = integratedSecurity;
            this.folder = folder;
        }

        /// <summary>
        /// Copies the path as the server plus the credentials; Type, IsDefault and Folder keep
        /// their default values.
        /// </summary>
        public InfoConexion(JalreRex.Windows.ProjectSession.IDataRepositoryInfo dataRepositoryInfo)
            : this(dataRepositoryInfo.Path, dataRepositoryInfo.UserId, dataRepositoryInfo.Password, dataRepositoryInfo.IntegratedSecurity)
        {
        }

        DataRepositoryType type;
        
		[DataMember]
		public DataRepositoryType Type
        {
            get { return type; }
            set { type = value; }
        }

        bool isDefault;
		
		[DataMember]
		public bool IsDefault
        {
			get { return isDefault; }
			set { isDefault = value; }
        }

        string server;
        
		[DataMember]
		public string Server
        {
			get { return server; }
			set { server = value; }
        }

        bool integratedSecurity;
		
		[DataMember]
		public bool IntegratedSecurity
        {
			get { return integratedSecurity; }
			set { integratedSecurity = value; }
        }

		/// <summary>
		/// DataMember sits on the field here, so the contract serializer writes the field itself;
		/// the UserName property carries no attribute.
		/// </summary>
		[DataMember]
        string userName;

        public string UserName
        {
			get { return this.userName; }
			set { this.userName = value; }
        }

		[DataMember]
        string password;
		
		public string Password
        {
			get { return this.password; }
			set { this.password = value; }
        }

        string folder;

        /// <summary>
        /// Folder of the database files, for a LocalDB server.
        /// </summary>
        [DataMember]
        public string Folder
        {
            get { return folder; }
            set { folder = value; }
        }

        /// <summary>
        /// The server, and the user when it logs on with credentials.
        /// </summary>
        public string ObtenerDescripcion()
        {
            // With integrated security only the server shows; otherwise the user is appended, so
            // server "SRV1" with user "app" gives "SRV1 (app)".
            return integratedSecurity ? server : server + " (" + userName + ")";
        }

        /// <summary>
        /// Maps Server to Path and copies the type, security mode and credentials; the database
        /// name, folder and default flag are not carried over.
        /// </summary>
        public DataRepositoryInfo CreateDataRepositoryInfo()
        {
            DataRepositoryInfo result = new DataRepositoryInfo();
            result.DataRepositoryType = this.Type;
            result.IntegratedSecurity = this.IntegratedSecurity;
            result.Path = this.Server;
            result.Password = this.password;
            result.UserId = this.userName;
            return result;
        }
    }
}
