/*
 * Runs administrative operations against SQL Server: creating, deleting, backing up and restoring
 * databases, checking whether one exists, and reading version and directory information. Each
 * operation loads a T-SQL template embedded in the assembly and fills its placeholders with
 * string.Format. Every method that queries the server opens its own SqlConnection and closes it in
 * a finally block. A restore takes three steps: read the logical file names from the backup,
 * restore with the files placed in the given folder, then rename the logical files to
 * databaseName_data and databaseName_log. Default folders are read from this machine's registry.
 */
using JalreRex.Infraestructura.Common;
using Microsoft.Win32;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JalreRex.Infraestructura.Sql
{
    public static class DatabaseServices
    {
        /// <summary>
        /// Value names under this key are instance names. Their data is the instance id that is
        /// inserted into SqlServerInstaceKey to reach the per-instance settings.
        /// </summary>
        const string SqlServerInstanceNamesKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";
        const string SqlServerInstaceKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\{0}";



        /// <summary>
        /// The data file goes in the data directory found in the registry for the instance named in
        /// cnnString. If that lookup finds nothing, the path passed on is empty.
        /// </summary>
        public static void CreateDatabase(string cnnString, string databaseName)
        {
            string filePath = GetSqlServerDirectories(cnnString).DataDirectory;
            CreateDatabase(cnnString, filePath, databaseName);
        }

        public static void CreateDatabase(string cnnString, string filePath, string databaseName)
        {
            string cmdCreate = GetSqlScript("CreateDb.sql");
            string cmdSetRecoverySimple = GetSqlScript("SetRecoverySimple.sql");
            string cmdText = string.Format(cmdCreate, databaseName, filePath);
            SqlConnection cnn = new SqlConnection(cnnString);
            SqlCommand cmd = new SqlCommand(cmdText) { Connection = cnn };
           
            try
            {
                cnn.Open();
                cmd.ExecuteNonQuery();
                // The recovery model is set only after the create statement succeeds, reusing the
                // same open connection and command.
                cmdText = string.Format(cmdSetRecoverySimple, databaseName);
                cmd.CommandText = cmdText;
                cmd.ExecuteNonQuery();
            }
            finally
            {
                cnn.Close();
            }
        }

        public static void DeleteDatabase(string cnnString, string databaseName)
        {
            string deleteScript = GetSqlScript("DeleteDatabase.sql");
            string cmdText = string.Format(deleteScript, databaseName);
            SqlConnection cnn = new SqlConnection(cnnString);
            SqlCommand cmd = new SqlCommand(cmdText) { Connection = cnn };
            try
            {
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                cnn.Close();
            }
        }

        public static SqlServerVersionInfo GetDatabaseInstanceVersionInfo(string cnnString)
        {
            SqlConnection cnn = new SqlConnection(cnnString);
            SqlCommand cmd = new SqlCommand(GetSqlScript("GetDatabaseVersion.sql")) { Connection = cnn };
            try
            {
                cnn.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                string version = null;
                string productLevel = null;
                string productEdition = null;

                // Each row overwrites all three values, so the last row wins. With no rows, all
                // three stay null.
                while (reader.Read())
                {
                    version = reader.IsDBNull(0) ? null : reader.GetString(0);
                    productLevel = reader.IsDBNull(1) ? null : reader.GetString(1);
                    productEdition = reader.IsDBNull(2) ? null : reader.GetString(2);
                }

                return new SqlServerVersionInfo(version, productLevel, productEdition);
            }
            finally
            {
                cnn.Close();
            }
        }

        public static string BackupDatabase(string cnnString, string databaseName, string backupFolder)
        {
            AssertionConcern.AssertArgumentNotEmpty(databaseName, "databaseName no es una nombre de base de datos valido.");

            // Example: databaseName "Sales" and backupFolder "D:\Bak" give "D:\Bak\Sales.bak",
            // which is also the value returned.
            string backupFileName = databaseName + ".bak";
            backupFileName = Path.Combine(backupFolder, backupFileName);
            string cmdText = string.Format(GetSqlScript("BackupDatabase.sql"), databaseName, backupFileName);
            SqlConnection cnn = new SqlConnection(cnnString);
            SqlCommand cmd = new SqlCommand(cmdText) { Connection = cnn };
            try
            {
                cnn.Open();
                cmd.ExecuteNonQuery();
                return backupFileName;
            }
            finally
            {
                cnn.Close();
            }
        }

        /// <summary>
        /// Restores backupFile as databaseName with its files moved into sqlDataFolder, then
        /// renames the logical files.
        /// </summary>
        public static void RestoreDatabase(string cnnString, string databaseName, string backupFile, string sqlDataFolder)
        {
            (string LogicalNameData, string LogicalNameLog) = GetRestoreLogicalNames(cnnString, backupFile);

            // Example: databaseName "Sales" and folder "D:\Data" give D:\Data\Sales_data.mdf and
            // D:\Data\Sales_log.ldf.
            string dataFileName = Path.Combine(sqlDataFolder, databaseName + "_data.mdf");
            string logFileName = Path.Combine(sqlDataFolder, databaseName + "_log.ldf");
    
            // When the backup's file list yields no logical name, the database name (for data) or
            // databaseName_log (for log) is passed instead, so every template placeholder gets a
            // value.
            string cmdText = string.Format(
                GetSqlScript("RestoreDatabase.sql"),
                databaseName,
                backupFile,
                string.IsNullOrEmpty(LogicalNameData) ? databaseName : LogicalNameData,
                string.IsNullOrEmpty(LogicalNameLog) ? databaseName + "_log" : LogicalNameLog,
                dataFileName,
                logFileName);

            SqlConnection cnn = new SqlConnection(cnnString);
            SqlCommand cmd = new SqlCommand(cmdText) { Connection = cnn };
            try
            {
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                cnn.Close();
            }

            // Renaming needs the restored database, so it runs on a new connection after the
            // restore command has finished.
            ChangeLogicalNames(cnnString, LogicalNameData, LogicalNameLog, databaseName);

        }

        public static bool DatabaseExists(string cnnString, string databaseName)
        {
            string cmdText = GetSqlScript("DatabaseExists.sql");
            SqlConnection cnn = new SqlConnection(cnnString);
            // The name is wrapped in square brackets before formatting, so the template receives,
            // for example, "[Sales]".
            SqlCommand cmd = new SqlCommand(string.Format(cmdText, "[" + databaseName + "]")) { Connection = cnn };

            try
            {
                cnn.Open();
                // The first column of the first row is cast to int, and only the value 1 counts as
                // existing.
                return (int)cmd.ExecuteScalar() == 1;
            }
            finally
            {
                cnn.Close();
            }
        }

        public static SqlServerDirectories GetSqlServerDirectories(string cnnString)
        {
            string instance = GetInstanceName(cnnString);
            // Opens the registry view that matches the operating system's bitness, so a 32-bit
            // process on 64-bit Windows still reads the 64-bit keys.
            RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);

            RegistryKey registryKey = localKey.OpenSubKey(SqlServerInstanceNamesKey);
            if (registryKey == null)
            {
                // No SQL Server instance names are registered on this machine, so all three
                // directories are empty strings.
                return SqlServerDirectories.Empty;
            }

            // Matches the instance name exactly (case-sensitively) and maps it to its registry id.
            // A missing name or an empty id leaves instanceKey null, and the null-conditional
            // chain below then gives empty strings for every directory.
            string regInst = registryKey.GetValueNames().FirstOrDefault(v => v.Equals(instance));
            regInst = regInst == null ? null : registryKey.GetValue(regInst)?.ToString();
            RegistryKey instanceKey = string.IsNullOrEmpty(regInst) ? null : localKey.OpenSubKey(string.Format(SqlServerInstaceKey, regInst));

            RegistryKey mssqlServerKey = instanceKey?.OpenSubKey("MSSQLServer");
            string backupDirectory = mssqlServerKey == null ? string.Empty : mssqlServerKey.GetValue("BackupDirectory")?.ToString();

            RegistryKey setupKey = instanceKey?.OpenSubKey("Setup");

            string appRoot = setupKey == null ? string.Empty : setupKey.GetValue("SQLDataRoot")?.ToString();
            // Example: SQLDataRoot "C:\SQL\MSSQL" becomes "C:\SQL\MSSQL\DATA". The same folder is
            // returned for both data and log.
            appRoot = string.IsNullOrEmpty(appRoot) ? string.Empty : appRoot + "\\DATA";

            return new SqlServerDirectories(appRoot, appRoot, backupDirectory);
        }

        /// <summary>
        /// Reads the embedded resource named JalreRex.Infraestructura.Sql.Scripts.&lt;fileName&gt;
        /// as text, and returns null when no such resource exists.
        /// </summary>
        static string GetSqlScript(string fileName)
        {
            string result;
            Assembly assembly = Assembly.GetExecutingAssembly();
            using (var stream = assembly.GetManifestResourceStream("JalreRex.Infraestructura.Sql.Scripts." + fileName))
            {
                if (stream == null)
                {
                    return null;
                }

                using (var reader = new StreamReader(stream))
                {
                    result = reader.ReadToEnd();
                }
            }

            return result;
        }

        /// <summary>
        /// Takes the instance name from the first ';' segment of the connection string, which must
        /// be the server entry and contain '='. Example: "server=.\SQLEXPRESS; database=x" gives
        /// SQLEXPRESS, while "server=myhost; ..." has no part after a backslash and gives
        /// MSSQLSERVER, the default instance name.
        /// </summary>
        static string GetInstanceName(string cnnString)
        {
            AssertionConcern.AssertArgumentNotEmpty(cnnString, "No se ha proporcionado una cadena de conexión valida.");
            string parteDataSource = cnnString.Split(';')[0];
            string valorDataSource = parteDataSource.Split('=')[1];
            var partesDataSource = valorDataSource.Split('\\');

            if (partesDataSource.Length > 1 && !string.IsNullOrEmpty(partesDataSource[1]))
            {
                return partesDataSource[1];
            }

            return "MSSQLSERVER";
        }

        /// <summary>
        /// Reads the backup's file list. A third column equal to "D" marks a data file, and any
        /// other value is taken as log. If there are several files of one kind, the last row wins;
        /// if there are none, that name stays empty.
        /// </summary>
        static (string LogicalNameData, string LogicalNameLog) GetRestoreLogicalNames(string cnnString, string backupFile)
        {
            string logicalNameData = string.Empty;
            string logicalNameLog = string.Empty;

            string cmdText = string.Format(GetSqlScript("RestoreFileList.sql"), backupFile);
            SqlConnection cnn = new SqlConnection(cnnString);
            SqlCommand cmd = new SqlCommand(cmdText) { Connection = cnn };

            try
            {
                cnn.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                                
                while (reader.Read())
                {
                    if (reader.GetString(2) == "D")
                    {
                        logicalNameData = reader.GetString(0);
                    }
                    else
                    {
                        logicalNameLog = reader.GetString(0);
                    }
                }
            }
            finally
            {
                cnn.Close();
            }

            return (logicalNameData, logicalNameLog);

        }

        /// <summary>
        /// Renames each logical file to databaseName_data or databaseName_log unless it already has
        /// that name. The data comparison ignores case, but the log comparison does not.
        /// </summary>
        static void ChangeLogicalNames(string cnnString, string dataLogicalName, string logLogicalName, string databaseName)
        {
            string dataLogicalNameStd = databaseName + "_data";
            string logLogicalNameStd = databaseName + "_log";
            string cmdTextFormat = GetSqlScript("ChangeLogicalNames.sql");
            SqlConnection cnn = new SqlConnection(cnnString);
            SqlCommand cmd = new SqlCommand() { Connection = cnn };

            try
            {
                cnn.Open();
                if (!dataLogicalName.Equals(dataLogicalNameStd, StringComparison.OrdinalIgnoreCase))
                {
                    // Template placeholders: {0} is the database, {1} the current logical name and
                    // {2} the new name. One command object serves both renames.
                    cmd.CommandText = string.Format(cmdTextFormat, databaseName, dataLogicalName, dataLogicalNameStd);
                    cmd.ExecuteNonQuery();
                }

                if (!logLogicalName.Equals(logLogicalNameStd))
                {
                    cmd.CommandText = string.Format(cmdTextFormat, databaseName, logLogicalName, logLogicalNameStd);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                cnn.Close();
            }
        }
       
    }
}
