/*
 * Builds SQL Server access objects according to the stored server type, switching between a
 * LocalDB instance with a data folder and a full server with credentials. Each method constructs
 * its own SettingsModulo1, so every call runs that constructor's config-file handling and nothing
 * is cached between calls.
 */
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using System.IO;
using JalreRex.Commons;

namespace Opus.Commons.Services
{
    public class DatabaseServicesFactoryM1 : DatabaseServicesFactory
    {
        /// <summary>
        /// LocalDB instance name; the settings structs also use it as the fallback server name.
        /// </summary>
        public static readonly string LocalDbInstanceName = @"(LocalDB)\OpusLocal";
        public const string modulo = "Proyectos";

        static public SqlServerManager BuildSqlServerManagerFromSettings()
        {
            var settings = new Settings.SettingsModulo1();

            // The LocalDB branch passes the fixed instance, empty user and password, true and the
            // data folder. The server branch passes the stored server path and credentials, with a
            // null folder.
            if (settings.DbServerDefaultParams.DataServerType == DataServerType.LocalDB)
                return new SqlServerManagerLocaldb(new InfoConexion(LocalDbInstanceName, "", "", true, settings.DbServerDefaultParams.FolderPath));
            else
                return new SqlServerManagerServer(new InfoConexion(settings.DbServerDefaultParams.Path, settings.DbServerDefaultParams.UserId, settings.DbServerDefaultParams.Password, settings.DbServerDefaultParams.IntegratedSecurity, null));
        }

        #region Metodos acondicionados a la configuración

        static public string BuildDatabaseNameFromSettings(string databaseName)
        {
            var settings = new Settings.SettingsModulo1();

            // With FolderPath "C:\P", "Obra1" becomes "C:\P\Obra1.mdf", and "Obra1.bak" also
            // becomes "C:\P\Obra1.mdf" because ChangeExtension replaces an existing extension. On
            // a server the name is returned unchanged.
            if (settings.DbServerDefaultParams.DataServerType == DataServerType.LocalDB)
                return System.IO.Path.ChangeExtension(System.IO.Path.Combine(settings.DbServerDefaultParams.FolderPath, databaseName), ".mdf");
            else
                return databaseName;
        }
        static public string GetUbicationFromSettings()
        {
            var settings = new Settings.SettingsModulo1();

            if (settings.DbServerDefaultParams.DataServerType == DataServerType.LocalDB)
                return settings.DbServerDefaultParams.FolderPath;
            else
                return settings.DbServerDefaultParams.Path;
        }

        #endregion

        static public InfoConexion BuildInfoConexionForOpusDb()
        {
            // The leading dot names the local machine, so this always targets the OPUSDB named
            // instance there and does not read any settings.
            return new InfoConexion(@".\OPUSDB");
        }

        static public InfoConexion BuildInfoConexionForLocaldb()
        {
            var settings = new Settings.SettingsModulo1();

            return new InfoConexion(LocalDbInstanceName, folder: settings.DbServerDefaultParams.FolderPath);
        }
    }
}
