/*
 * Carries the connection details of a project's database: the server, database name, credentials
 * and integrated-security flag. These are filled from an InfoConexion or from a
 * SqlConnectionStringBuilder. The user id and password are held encrypted through
 * EncryptionService and decrypted on every read. Ubicacion gives the folder holding the database
 * when the server is LocalDB, and the server path otherwise.
 */
using System.Data.SqlClient;
using System.IO;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Commons.Services;
using CatalogoGeneral.Utils;
using JalreRex.Windows.ProjectSession;

namespace JalreRex.Windows.ProjectDataRepository
{
    public class DataRepositoryInfo : IDataRepositoryInfo
    {
        private string password;
		private string userId;
		

        #region Constructores

		public DataRepositoryInfo()
		{
		}

		public DataRepositoryInfo(InfoConexion infoRepository, string databaseName)
        {
            Init(infoRepository, databaseName);
        }

        public DataRepositoryInfo(SqlConnectionStringBuilder csb)
            : this()
        {
            // With no Initial Catalog, the attached file path becomes the database name; for
            // example, AttachDBFilename C:\Data\P.mdf gives DataBaseName C:\Data\P.mdf.
            DataBaseName = !string.IsNullOrEmpty(csb.InitialCatalog) ? csb.InitialCatalog : csb.AttachDBFilename;
            Path = csb.DataSource;
            UserId = csb.UserID;
            Password = csb.Password;
            IntegratedSecurity = csb.IntegratedSecurity;
        }

        #endregion

		#region Propiedades
		private void Init(InfoConexion infoConexion, string databaseName)
		{
			Path = infoConexion.Server;
			UserId = infoConexion.UserName;
			Password = infoConexion.Password;
			IntegratedSecurity = infoConexion.IntegratedSecurity;
			DataBaseName = databaseName;
		}

		private string path;
		public string Path
		{
			get { return path; }
			set { path = value; }
		}

	    public string UserId
	    {
            // The backing field holds the encrypted value, and each get decrypts it again.
            // Password below works the same way.
            get { return EncryptionService.Decrypt(userId); }
		    set { userId = EncryptionService.Encrypt(value); }
	    }

        public string Password
        {
            get { return EncryptionService.Decrypt(password); }
		    set { password = EncryptionService.Encrypt(value); }
	    }

	    public bool IntegratedSecurity
	    {
		    get => integratedSecurity;
            set => integratedSecurity = value;
        }

        private bool integratedSecurity;
        private string dataBaseName;

        public string DataBaseName
        {
            get => dataBaseName;
            set => dataBaseName = value;
        }

        public string Ubicacion
	    {
            get
            {                
                // For a LocalDB server, the database name is treated as a file path and its
                // directory is returned, so C:\Data\P.mdf gives C:\Data. For any other server,
                // Path itself is returned.
                return DatabaseServicesFactory.ServerIsLocaldb(Path)
                    ? System.IO.Path.GetDirectoryName(DataBaseName)
                    : Path;
            }
        }
        #endregion
    }
}
