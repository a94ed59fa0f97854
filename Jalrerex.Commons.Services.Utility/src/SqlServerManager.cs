namespace Jalrerex.Commons.Services.Utility.DataBaseManagement
{
    using System;
    using System.Data.SqlClient;
    using System.Linq;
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
            return SQLServerConnectionStringFactory.CreateDbConnection(infoConexion, "master");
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
        public void BackupDatabase(string dataBaseName, string backupFileLocation)
        {
            EjecutarEnServidor("BACKUP DATABASE " + Delimitar(dataBaseName) + " TO DISK = @ruta", new SqlParameter("@ruta", backupFileLocation));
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

        /// <summary>
        /// Cliente del programa; elige el prefijo (PRO o EXP) de las cadenas de conexión del respaldo.
        /// </summary>
        public TipoCliente ClientType { get; set; }

        /// <summary>
        /// Crea una base de datos vacía con el nombre especificado
        /// </summary>
        public void CreateDatabase(string databaseName)
        {
            EjecutarEnServidor("CREATE DATABASE " + Delimitar(databaseName));
        }

        /// <summary>
        /// Elimina la base de datos cuando existe en el servidor.
        /// </summary>
        public void EliminarBaseDeDatos(string databaseName)
        {
            if (ExisteBaseDeDatos(databaseName))
                EjecutarEnServidor("DROP DATABASE " + Delimitar(databaseName));
        }

        /// <summary>
        /// Versión mayor y menor del servidor (14, 0 para SQL Server 2017).
        /// </summary>
        public Tuple<int, int> GetSqlServerVersion()
        {
            using (SqlConnection conexion = GetSqlConnection(infoConexionActual))
            using (SqlCommand comando = new SqlCommand("SELECT CAST(SERVERPROPERTY('ProductVersion') AS nvarchar(128))", conexion))
            {
                conexion.Open();
                string[] partes = Convert.ToString(comando.ExecuteScalar()).Split('.');
                return Tuple.Create(int.Parse(partes[0]), int.Parse(partes[1]));
            }
        }

        /// <summary>
        /// Nombre de la versión de SQL Server (SQL SERVER 2017...) de una versión mayor y menor.
        /// </summary>
        public static string ObtenerVersionCompatibleConServidor(Tuple<int, int> version)
        {
            string nombre;
            return JalreRex.Data.SqlServerCompatibilityService.KnowVersions.TryGetValue((version.Item1, version.Item2), out nombre)
                ? nombre
                : "SQL SERVER " + version.Item1 + "." + version.Item2;
        }

        /// <summary>
        /// Nombre de la versión de SQL Server que escribió el respaldo; si este servidor no puede
        /// leerlo lanza IncompatibleBackupException.
        /// </summary>
        public string ObtenerVersionCompatibleConServidor(string rutaDeRespaldo)
        {
            using (SqlConnection conexion = GetSqlConnection(infoConexionActual))
            using (SqlCommand comando = new SqlCommand("RESTORE HEADERONLY FROM DISK = @ruta", conexion))
            {
                comando.Parameters.AddWithValue("@ruta", rutaDeRespaldo);
                conexion.Open();
                using (SqlDataReader lector = LeerRespaldo(comando))
                {
                    lector.Read();
                    return ObtenerVersionCompatibleConServidor(Tuple.Create(Convert.ToInt32(lector["SoftwareVersionMajor"]), Convert.ToInt32(lector["SoftwareVersionMinor"])));
                }
            }
        }

        /// <summary>
        /// Lee el encabezado o la lista de archivos del respaldo; si el servidor no puede leerlo
        /// lanza IncompatibleBackupException.
        /// </summary>
        private static SqlDataReader LeerRespaldo(SqlCommand comando)
        {
            try
            {
                return comando.ExecuteReader();
            }
            catch (SqlException ex) when (ex.Number == ErrorRespaldoDeVersionIncompatible)
            {
                throw new IncompatibleBackupException(ex);
            }
        }

        /// <summary>
        /// Crea las bases de datos de la lista (nombres separados por ';') que aún no existen y
        /// prepara el convertidor de la versión del programa.
        /// </summary>
        public void GenerateEntities(string databaseNames, string version, Action<string> convertidor)
        {
            foreach (string databaseName in databaseNames.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!ExisteBaseDeDatos(databaseName))
                    CreateDatabase(databaseName);
            }
            convertidor(version);
        }

        /// <summary>
        /// Restaura el respaldo sobre la base de datos, reemplazándola: cada archivo del respaldo
        /// toma el lugar del archivo del mismo tipo de la base existente, o va a la carpeta dada.
        /// </summary>
        public void RestoreDataBase(string databaseName, string backupLocation, string carpetaDeArchivos, string version)
        {
            using (SqlConnection conexion = GetSqlConnection(infoConexionActual))
            {
                conexion.Open();
                var archivosDestino = new System.Collections.Generic.List<Tuple<string, string>>();
                using (SqlCommand comando = new SqlCommand("SELECT CASE type WHEN 1 THEN 'L' ELSE 'D' END, physical_name FROM sys.master_files WHERE database_id = DB_ID(@nombre) ORDER BY file_id", conexion))
                {
                    comando.Parameters.AddWithValue("@nombre", databaseName);
                    using (SqlDataReader lector = comando.ExecuteReader())
                        while (lector.Read())
                            archivosDestino.Add(Tuple.Create(lector.GetString(0), lector.GetString(1)));
                }

                using (SqlCommand restaurar = new SqlCommand { Connection = conexion })
                {
                    string movimientos = "";
                    using (SqlCommand comando = new SqlCommand("RESTORE FILELISTONLY FROM DISK = @ruta", conexion))
                    {
                        comando.Parameters.AddWithValue("@ruta", backupLocation);
                        using (SqlDataReader lector = LeerRespaldo(comando))
                        {
                            for (int i = 0; lector.Read(); i++)
                            {
                                string logico = Convert.ToString(lector["LogicalName"]);
                                string tipo = Convert.ToString(lector["Type"]) == "L" ? "L" : "D";
                                Tuple<string, string> destino = archivosDestino.FirstOrDefault(a => a.Item1 == tipo);
                                archivosDestino.Remove(destino);
                                string fisico = destino != null ? destino.Item2
                                    : System.IO.Path.Combine(carpetaDeArchivos, databaseName + "_" + logico + (tipo == "L" ? ".ldf" : ".mdf"));
                                movimientos += ", MOVE @logico" + i + " TO @fisico" + i;
                                restaurar.Parameters.AddWithValue("@logico" + i, logico);
                                restaurar.Parameters.AddWithValue("@fisico" + i, fisico);
                            }
                        }
                    }
                    restaurar.CommandText = "RESTORE DATABASE " + Delimitar(databaseName) + " FROM DISK = @ruta WITH REPLACE" + movimientos;
                    restaurar.Parameters.AddWithValue("@ruta", backupLocation);
                    restaurar.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Obras de ajuste del proyecto, de la base de obras de ajuste: base de datos de cada una
        /// con el id de su obra de licitación, en el orden de ese id. Sin esa base no hay obras.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ObtenerObrasAjustePertenecientes(string nombreProyecto, string connectionString)
        {
            var obras = new System.Collections.Generic.Dictionary<string, string>();
            if (!ExisteBaseDeDatos(new SqlConnectionStringBuilder(connectionString).InitialCatalog))
                return obras;
            using (SqlConnection conexion = new SqlConnection(connectionString))
            using (SqlCommand comando = new SqlCommand("SELECT BaseDeDatos, ObralicitacionbaseId FROM ObraDeAjuste WHERE Proyecto = @proyecto ORDER BY ObralicitacionbaseId", conexion))
            {
                comando.Parameters.AddWithValue("@proyecto", nombreProyecto);
                conexion.Open();
                using (SqlDataReader lector = comando.ExecuteReader())
                    while (lector.Read())
                        obras.Add(lector.GetString(0), Convert.ToString(lector[1]));
            }
            return obras;
        }

        /// <summary>
        /// Nombre con que va en el respaldo la réplica número indice de la base de la cadena de
        /// conexión: la base, la fecha del respaldo y el número.
        /// </summary>
        public string ObtenerNombreBaseDeDatosReplicada(string connectionString, DateTime fecha, int indice)
        {
            return new SqlConnectionStringBuilder(connectionString).InitialCatalog + "_" + fecha.ToString("yyyyMMddHHmmss") + "_" + indice;
        }

        /// <summary>
        /// Número del error de SQL Server cuando no puede leer el respaldo: lo escribió una versión
        /// que este servidor no lee, o el archivo no es un respaldo.
        /// </summary>
        private const int ErrorRespaldoDeVersionIncompatible = 3241;

        private bool ExisteBaseDeDatos(string databaseName)
        {
            using (SqlConnection conexion = GetSqlConnection(infoConexionActual))
            using (SqlCommand comando = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @nombre", conexion))
            {
                comando.Parameters.AddWithValue("@nombre", databaseName);
                conexion.Open();
                return Convert.ToInt32(comando.ExecuteScalar()) > 0;
            }
        }

        private void EjecutarEnServidor(string sql, params SqlParameter[] parametros)
        {
            using (SqlConnection conexion = GetSqlConnection(infoConexionActual))
            using (SqlCommand comando = new SqlCommand(sql, conexion))
            {
                comando.Parameters.AddRange(parametros);
                comando.CommandTimeout = 0;
                conexion.Open();
                comando.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Nombre de base de datos entre corchetes, para las sentencias que no toman el nombre como parámetro.
        /// </summary>
        private static string Delimitar(string databaseName)
        {
            return "[" + databaseName.Replace("]", "]]") + "]";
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
            return false;
        }

    }
}
