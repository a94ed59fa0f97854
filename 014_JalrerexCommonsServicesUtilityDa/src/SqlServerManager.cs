namespace Jalrerex.Commons.Services.Utility.DataBaseManagement
{
    using System;
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Management.Common;
    using Microsoft.SqlServer.Management.Smo;

    /// <summary>
    /// clase base para gestion de SqlServer (base abstracta)
    /// </summary>
    public abstract class SqlServerManager
    {
        /// <summary>
        /// Connection data passed to the constructor; the derived managers choose local or server
        /// behaviour on top of it.
        /// </summary>
        private InfoConexion infoConexionActual;
        private Microsoft.SqlServer.Management.Smo.Server smoServer;

        /// <summary>
        /// Each derived manager answers this for its own kind of server.
        /// </summary>
        public abstract bool EsServidorLocal();

        /// <summary>
        /// Each derived manager checks the disconnected state of the named database its own way.
        /// </summary>
        public abstract bool IsDBDesconectada(string dataBaseName);

        public abstract bool DatabaseExists(string dataBaseName);

        /// <summary>
        /// Keeps the connection data given by the caller, which may be null, without opening any
        /// connection here.
        /// </summary>
        public SqlServerManager(InfoConexion infoConexion)
        {
            this.infoConexionActual = infoConexion;
        }

        /// <summary>
        /// Each derived manager supplies its own data folder for new database files.
        /// </summary>
        public abstract string DataDirectory { get; }

        /// <summary>
        /// Each derived manager supplies its own folder for backup files.
        /// </summary>
        public abstract string BackupDirectory { get; }

        /// <summary>
        /// infoConexion
        /// </summary>
        protected InfoConexion infoConexion
        {
            get { return null; }
            private set { }
        }

        /// <summary>
        /// objeto SMO server
        /// </summary>
        protected Server SmoServer
        {
            get { return null; }
            private set { }
        }

        /// <summary>
        /// version mayor
        /// </summary>
        public int VersionMajor
        {
            get { return 0; }
        }

        /// <summary>
        /// version menor
        /// </summary>
        public int VersionMinor
        {
            get { return 0; }
        }

        private System.Data.SqlClient.SqlConnection GetSqlConnection(InfoConexion infoConexion)
        {
            return null;
        }

        /// <summary>
        /// Crea una base de datos vacia con el nombre especificado
        /// </summary>
        /// <param name="projectName">nombre del proyecto</param>
        public virtual void CrearBaseDeDatos(string projectName)
        {
        }

        /// <summary>
        /// CrearBaseDeDatos
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="physicalName"></param>
        protected void CrearBaseDeDatos(string databaseName, string physicalName)
        {
        }

        public virtual void DropDatabase(string dataBaseName)
        {
        }

        public bool ExistsTable(string DBName, string tableName)
        {
            return true;
        }

        protected bool IsRegisteredDataBase(string dataBaseName)
        {
            return true;
        }

        /// <summary>
        /// Copia seguridad de una base de datos a un archivo de copia de seguridad con el nombre especificado
        /// </summary>
        /// <param name="databaseName">nombre de la base de datos</param>
        /// <param name="backupName">nombre del archivo de copia de seguridad</param>
        /// <returns>Ruta del archivo de backup</returns>
        public virtual string BackupDatabaseAs(string databaseName, string backupName)
        {
            return null;
        }

        /// <summary>
        /// Copia seguridad de una base de datos a un archivo de copia de seguridad temporal
        /// </summary>
        /// <param name="dataBaseName">nombre de la base de datos</param>
        /// <returns></returns>
        public virtual string BackupDatabaseAsTemporal(string dataBaseName)
        {
            return null;
        }

        /// <summary>
        /// Protected overload so derived managers can pick the temporary backup file name
        /// themselves.
        /// </summary>
        protected string BackupDatabaseAsTemporal(string dataBaseName, string fileName)
        {
            return null;
        }

        /// <summary>
        /// Guardar en la ruta facilitada
        /// </summary>
        /// <param name="dataBaseName">nombre de la base de datos(Object)</param>
        /// <param name="backupFileLocation">ruta de copia de seguridad</param>
        private void BackupDatabase(string dataBaseName, string backupFileLocation)
        {

        }

        /// <summary>
        /// Restore desde Backup
        /// </summary>
        /// <param name="newDataBaseName">nombre de la nueva base</param>
        /// <param name="backupLocation">ruta de copia de seguridad</param>
        public virtual void RestoreDatabase(string newDataBaseName, string backupLocation)
        {
        }

        /// <summary>
        /// Restaura una base de datos desde un Backup
        /// </summary>
        /// <param name="databaseName">nombre de la base de datos</param>
        /// <param name="physicalName">nombre físico base de datos</param>
        /// <param name="backupLocation">ruta del backup</param>
        protected void RestoreDatabase(string databaseName, string physicalName, string backupLocation)
        {
        }

        /// <summary>
        /// Realiza operaciones de actualización en Insert,Update, Delete y operaciones con Tablas, como crear,
        /// alterar o eliminar tablas
        /// </summary>
        /// <param name="script">instrucción o consulta SQL para ejecutar</param>
        public void ExecuteNonQuery(string script)
        {

        }

        /// <summary>
        /// Ejecuta un script en una base de datos 
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="script"></param>
        public virtual void ExecuteNonQueryInDatabase(string databaseName, string script)
        {

        }

        /// <summary>
        /// Obtiene el nombre real de la base de datos (Puede contener variables de entorno)
        /// </summary>
        /// <param name="databaseName">nombre de la base de datos ó instancia</param>
        /// <returns></returns>
        public virtual string GetRealDatabaseName(string databaseName)
        {
            return null;
        }
    }

    /// <summary>
    /// admin gestion server localDb
    /// </summary>
    public class SqlServerManagerLocaldb : SqlServerManager
    {
        /// <summary>
        /// Base folder used when building local database file names.
        /// </summary>
        private string path;

        public SqlServerManagerLocaldb(InfoConexion infoConexion) : base(infoConexion)
        {
        }

        /// <summary>
        /// directorio de datos local
        /// </summary>
        public override string DataDirectory
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// directorio de backup local
        /// </summary>
        public override string BackupDirectory
        {
            get
            {
                return null;
            }
        }

        public override bool IsDBDesconectada(string dataBaseName)
        {
            return true;
        }

        public override bool DatabaseExists(string dataBaseName)
        {

            return true;
        }

        public override bool EsServidorLocal()
        {
            return true;
        }

        /// <summary>
        /// Crea una base de datos vacia con el nombre especificado
        /// </summary>
        /// <param name="databaseName">nombre</param>
        public override void CrearBaseDeDatos(string databaseName)
        {

        }

        /// <summary>
        /// LocalDB override of the drop operation.
        /// </summary>
        public override void DropDatabase(string databaseName)
        {

        }

        /// <summary>
        /// Copia seguridad de una base de datos a un archivo de copia de seguridad con el nombre especificado
        /// </summary>
        /// <param name="databaseName">nombre de la base de datos</param>
        /// <param name="backupName">nombre del archivo de copia de seguridad</param>
        /// <returns>Ruta del archivo de backup</returns>
        public override string BackupDatabaseAs(string databaseName, string backupName)
        {
            return null;
        }

        /// <summary>
        /// Copia seguridad de una base de datos a un archivo de copia de seguridad temporal
        /// </summary>
        /// <param name="databaseName">nombre de la base de datos</param>
        /// <returns>Ruta del archivo de backup</returns>
        public override string BackupDatabaseAsTemporal(string databaseName)
        {
            return null;
        }

        /// <summary>
        /// Restaura una base de datos desde un Backup
        /// </summary>
        /// <param name="newDataBaseName">nombre nueva base de datos</param>
        /// <param name="backupLocation">ruta del backup</param>
        public override void RestoreDatabase(string newDataBaseName, string backupLocation)
        {
        }

        /// <summary>
        /// Opens the database so the instance registers it by name.
        /// </summary>
        private void OpenDatabaseToRegister(string databaseName)
        {
        }

        /// <summary>
        /// Removes the registration of the database from the instance.
        /// </summary>
        private void UnregisterDatabase(string databaseName)
        {
        }

        /// <summary>
        /// Ejecuta un script en una base de datos (solo para base en localdB)
        /// </summary>
        /// <param name="databaseName">nombre de la base de datos</param>
        /// <param name="script">script a ejecutar</param>
        public override void ExecuteNonQueryInDatabase(string databaseName, string script)
        {

        }

        /// <summary>
        /// Obtiene el nombre real de la base de datos (Puede contener variables de entorno), es decir, la ruta de la base de datos
        /// </summary>
        /// <param name="databaseName">nombre de la base de datos ó instancia</param>
        /// <returns></returns>
        public override string GetRealDatabaseName(string databaseName)
        {
            return null;
        }

        /// <summary>
        /// Builds the name used when a new LocalDB database is created from a restore.
        /// </summary>
        private string GetRealNameForNewDatabase(string newDataBaseName)
        {
            return null;
        }

        /// <summary>
        /// Looks up, on the server, the database name registered for the given physical file.
        /// </summary>
        private string GetDatabaseNameFromSqlServer(string physicalName)
        {
            return null;
        }

        /// <summary>
        /// Runs a command against the server itself rather than a specific database.
        /// </summary>
        private void ExecuteCommandOnServer(string strCommand)
        {
        }
    }

    /// <summary>
    /// admin gestion server
    /// </summary>
    public class SqlServerManagerServer : SqlServerManager
    {
        public SqlServerManagerServer(InfoConexion infoConexion) : base(infoConexion)
        {
        }

        /// <summary>
        /// directorio de datos remoto
        /// </summary>
        public override string DataDirectory
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// directorio de backup remoto
        /// </summary>
        public override string BackupDirectory
        {
            get
            {
                return null;
            }
        }

        public override bool IsDBDesconectada(string dataBaseName)
        {
            return true;
        }

        public override bool DatabaseExists(string dataBaseName)
        {
            return true;
        }

        public override bool EsServidorLocal()
        {
            return true;
        }

    }
}
