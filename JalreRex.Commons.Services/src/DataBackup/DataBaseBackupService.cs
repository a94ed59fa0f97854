/*
 * Backs up a project's database together with its related adjustment databases ("obras de ajuste")
 * into one zip, and later restores or checks such a zip. Backups go to temporary files in a fixed
 * order, the project database first and then one per adjustment entry, and the zip comment stores
 * a JSON dictionary naming those entries. Restore and the compatibility check extract the zip flat
 * into a "restore" folder under the temp path and walk that name list, so entry names, their order
 * and the ".sqlbackup" suffix rule must agree between writing and reading. ZipCompressor wraps the
 * Ionic.Zip library for packing, comment storage and extraction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalreRex.Windows.ProjectSession;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using System.IO;
using System.Configuration;
using System.ComponentModel.Design;
using System.Runtime.Serialization.Json;
using Ionic.Zip;

namespace JalreRex.Commons.Services.DataBackup
{
    public class DataBaseBackupService
    {
        private SqlServerManager serverManager;
        private Dictionary<Tuple<int, int>, string> SqlServerVersions;
        public DataBaseBackupService(SqlServerManager serverManager)
        {
            this.serverManager = serverManager;
        }

        /// <summary>
        /// Index 0 of respaldos is treated as the project database when the zip and its name list
        /// are built, so the project backup must be added before the adjustment backups. With
        /// sobreEscribirRespaldo false and an existing target, the database backups are still made
        /// and CrearArchivoComprimido then throws ExistingDataBaseBackup.
        /// </summary>
        public void RespaldarBaseDeDatos(ProjectSessionInfo psi, string rutaDestinoArchivoZip, bool sobreEscribirRespaldo)
        {
            List<string> respaldos = new List<string>();
            #region Copio BD
            string resp1Temp = Path.GetTempFileName();
            respaldos.Add(resp1Temp);
            // Path.GetTempFileName creates an empty file to reserve a unique name; deleting it
            // leaves only the path, which the backup then writes to.
            File.Delete(resp1Temp);                        
            serverManager.BackupDatabase(psi.Name, resp1Temp);
            #endregion

            #region Copio BD Obras de Ajuste
            CompletarConObrasDeAjuste(psi, respaldos);
            #endregion

            if (sobreEscribirRespaldo && File.Exists(rutaDestinoArchivoZip))
                File.Delete(rutaDestinoArchivoZip);
            CrearArchivoComprimido(respaldos, rutaDestinoArchivoZip);
        }

        private void CrearArchivoComprimido(List<string> respaldos, string rutaDestinoArchivoZip)
        {

            if (File.Exists(rutaDestinoArchivoZip))
                throw new ExistingDataBaseBackup();

            // The share flags let the zip library open and write the same path while this handle
            // stays open.
            using (FileStream fileToBackup = new FileStream(rutaDestinoArchivoZip, FileMode.Create, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
            {
                OBSERVACION obs = new OBSERVACION();
                string version = obs.GetVersion();
                // An empty version only shows a message; the run goes on and the names below then
                // end in " - " with nothing after it.
                if (string.IsNullOrEmpty(version)) System.Windows.Forms.MessageBox.Show("No se encontro version del sistema");

                // Client type Connect gives "EXP" and any other type "PRO", so the project name
                // reads "PRO - " followed by the version; the same name, after
                // Settings.Default.DbFactory and a dot, selects the connection string.
                string prefijo = serverManager.ClientType == TipoCliente.Connect ? "EXP" : "PRO";
                var nombreBaseDeDatos = prefijo + " - " + version;

                var modelEntity = ConfigurationManager.ConnectionStrings[Settings.Default.DbFactory + "." + nombreBaseDeDatos].ConnectionString;
                // Taken once so that every replicated name built from this date matches between
                // the comment and the zip entries.
                var fecha = DateTime.Now;

                var nombreBaseDeDatosAjuste = prefijo + " OBRAS DE AJUSTE - " + version;
                var connectionStringAjustes = ConfigurationManager.ConnectionStrings[Settings.Default.DbFactory + "." + nombreBaseDeDatosAjuste].ConnectionString;
                // The pairs built below line up with the backup files only when this lookup
                // returns the same keys in the same order as the one made in
                // CompletarConObrasDeAjuste.
                var obrasAjuste = serverManager.ObtenerObrasAjustePertenecientes(Program.Container.Resolve<ProjectSessionInfo>().Name, connectionStringAjustes);

                // With two adjustment databases A and B, respaldos holds project, A, B;
                // ObrasNombresBD becomes the project name, R(1) and R(2) joined by ';', where R(i)
                // is the replicated name for index i, and ObrasNombresObrasDeAjuste becomes
                // "R(1)|escalatoria name of A;R(2)|escalatoria name of B", since key index i pairs
                // with file index i + 1.
                var customInfo = new Dictionary<string, string>()
                {
                    { "ObrasNombresBD",
                        string.Join(";", respaldos.Select((a,i) => i == 0 ? nombreBaseDeDatos : serverManager.ObtenerNombreBaseDeDatosReplicada(modelEntity, fecha, i)))
                    },
                    { "ObrasNombresObrasDeAjuste",
                        string.Join(";", obrasAjuste.Keys.Select((database, i) => serverManager.ObtenerNombreBaseDeDatosReplicada(modelEntity, fecha, i + 1) + "|" + this.obtenerNombreObraEscalatoria(database, obrasAjuste[database])))
                    }
                };


                var compresor = new ZipCompressor();
                // Only non-first entries get the ".sqlbackup" suffix, while ObrasNombresBD holds
                // names without it; restore and its check add the suffix back.
                compresor.Pack(rutaDestinoArchivoZip, respaldos.Select((a, i) => new { Path = a, Name = i == 0 ? nombreBaseDeDatos : serverManager.ObtenerNombreBaseDeDatosReplicada(modelEntity, fecha, i) + ".sqlbackup" }).ToDictionary(kvp => kvp.Path, kvp => kvp.Name), customInfo);
            }

        }

        public string ObtenerNombreDelProyecto(string rutaDelArchivo)
        {
            var compresor = new ZipCompressor();
            return compresor.GetBackupFileName(rutaDelArchivo);
        }

        public Dictionary<string, Boolean> ObtenerNombresDelProyecto(string rutaDelArchivo)
        {
            var compresor = new ZipCompressor();
            return compresor.GetBackupFileNames(rutaDelArchivo);
        }

        /// <summary>
        /// Extracts the whole zip flat into the temp "restore" folder after wiping it, then
        /// restores each name from ObrasNombresBD in order: the first under nombreProyecto from the
        /// unsuffixed file, each later one under the database paired with it in
        /// ObrasNombresObrasDeAjuste, from the file with ".sqlbackup" added.
        /// </summary>
        public void RestaurarRespaldo(string rutaDeArchivoDeRespaldo,string nombreProyecto)
        {
            //descomprimo el archivo en el temporal
            string tempFolder = Path.GetTempPath() + "restore";
            if (Directory.Exists(tempFolder))
                Directory.Delete(tempFolder, true);
            Directory.CreateDirectory(tempFolder);
            var compresor = new ZipCompressor();
            compresor.ExtractWithoutPath(rutaDeArchivoDeRespaldo, tempFolder, true);

            //restauro la base de datos
            var customInfo = compresor.GetCustomInfo(rutaDeArchivoDeRespaldo);

            // A missing key throws KeyNotFoundException; an empty or blank value means there are
            // no adjustment databases.
            var obrasAjusteInfo = customInfo["ObrasNombresObrasDeAjuste"];
            // Each ';'-separated item is split on '|' into replicated name and target database, so
            // neither part may contain ';' or '|'; a repeated replicated name makes ToDictionary
            // throw.
            Dictionary<string, string> obrasDeAjuste = string.IsNullOrWhiteSpace(obrasAjusteInfo) ?
                new Dictionary<string, string>() :
                obrasAjusteInfo.Split(';').Select(s=>s.Split('|')).Select(s => new KeyValuePair<string,string>(s[0],s[1])).ToDictionary(s => s.Key, s => s.Value);


            int i = 0;
            foreach(var nbd in customInfo["ObrasNombresBD"].Split(';'))
            {
                // A later entry with no pair makes the indexer throw KeyNotFoundException before
                // anything is restored for it.
                string database = i == 0 ? nombreProyecto : obrasDeAjuste[nbd];
                this.RestaurarBackupDeBaseDeDatos(database, tempFolder + @"/" + nbd + (i == 0 ? "" : ".sqlbackup"));
                i++;
            }

            
        }

        /// <summary>
        /// Extracts the zip as RestaurarRespaldo does and checks every listed backup, adding
        /// ".sqlbackup" to all names but the first, as Pack stored them; the first incompatible one
        /// throws IncompatibleWithServerDataBaseBackupException carrying both versions.
        /// </summary>
        public void VerificaServerCompatible(string rutaDeArchivoDeRespaldo)
        {
            string tempFolder = Path.GetTempPath() + "restore";
            if (Directory.Exists(tempFolder))
                Directory.Delete(tempFolder, true);
            Directory.CreateDirectory(tempFolder);
            var compresor = new ZipCompressor();
            compresor.ExtractWithoutPath(rutaDeArchivoDeRespaldo, tempFolder, true);

            var customInfo = compresor.GetCustomInfo(rutaDeArchivoDeRespaldo);

            foreach (var nbd in customInfo["ObrasNombresBD"].Split(';').Select((n, j) => j == 0 ? n : n + ".sqlbackup"))
            {
                string strVersionBackup;
                string strVersionServer;
                if (!this.isBackupCompatibleWithServer(tempFolder + @"/" + nbd, out strVersionBackup, out strVersionServer))
                    throw new IncompatibleWithServerDataBaseBackupException(strVersionBackup, strVersionServer);
            }
        }

        /// <summary>
        /// Returns true when the backup's compatible version can be read straight from the file. If
        /// that read throws IncompatibleBackupException, a scratch database named "temp-" plus a
        /// new Guid is created, given the system's entities and loaded with the backup so both
        /// versions can be read; it is then dropped and false is returned, which the caller treats
        /// as incompatible.
        /// </summary>
        private bool  isBackupCompatibleWithServer(string rutaDeArchivoDeRespaldo,out string strVersionBackup, out string strVersionServer)
        {
            OBSERVACION obs = new OBSERVACION();
            var version = obs.GetVersion();
            // Unlike the backup path, an empty system version is an error here.
            if (string.IsNullOrEmpty(version)) throw new InvalidOperationException("No se encontro version del sistema");
            try
            {
                strVersionBackup = this.serverManager.ObtenerVersionCompatibleConServidor(rutaDeArchivoDeRespaldo);
                strVersionServer = SqlServerManager.ObtenerVersionCompatibleConServidor(serverManager.GetSqlServerVersion());
                return true;
            }
            catch (IncompatibleBackupException)
            {
                // obtengo las versiones compatibles con el servidor y el backup
                string tempPath = Path.GetTempPath() + "verificacionServer/" + Path.GetFileNameWithoutExtension(rutaDeArchivoDeRespaldo);
                // The scratch folder is named after the backup file without its extension and
                // cleared first, so a leftover from an earlier run is not reused.
                if (Directory.Exists(tempPath)) Directory.Delete(tempPath, true);
                Directory.CreateDirectory(tempPath);

                var nombre = "temp-" + Guid.NewGuid();
                // genero base de datos de verificacion
                serverManager.CreateDatabase(nombre);
                try
                {
                    // genero las entidados en la base de verificacion
                    serverManager.GenerateEntities(nombre + ";", version, strVersion =>
                    {
                        // The callback receives a version string from GenerateEntities and hands
                        // it to a new Form01 instance.
                        Form01 frmempty = new Form01();
                        frmempty.GetInstanceForConverter(strVersion);
                    });
                    try
                    {
                        // restauro el respaldo sobre la base de verificacion
                        serverManager.RestoreDataBase(nombre, rutaDeArchivoDeRespaldo, tempPath, version);
                        // If the restore throws, the exception leaves this method after the
                        // cleanup in the finally blocks, and no version strings are produced.
                        strVersionBackup = serverManager.ObtenerVersionCompatibleConServidor(rutaDeArchivoDeRespaldo);
                        strVersionServer = SqlServerManager.ObtenerVersionCompatibleConServidor(serverManager.GetSqlServerVersion());
                    }
                    finally
                    {
                        serverManager.EliminarBaseDeDatos(nombre);
                    }
                }
                finally
                {
                    serverManager.EliminarBaseDeDatos(nombre);
                }
                    return false;
            }
        }
        
        /// <summary>
        /// Creates the target database's entities from the current system version before restoring,
        /// and uses the same temp "restore" folder that RestaurarRespaldo extracts into.
        /// </summary>
        public void RestaurarBackupDeBaseDeDatos(string nombreBaseDatos, string rutaDeBackup)
        {
            OBSERVACION obs = new OBSERVACION();
            var version = obs.GetVersion();
            serverManager.GenerateEntities(nombreBaseDatos + ";", version, strVersion =>
            {
                Form01 frmempty = new Form01();
                frmempty.GetInstanceForConverter(strVersion);
            });

            serverManager.RestoreDataBase(nombreBaseDatos,
                rutaDeBackup,
                Path.GetTempPath() + "restore", version);
        }
        
        /// <summary>
        /// Backs up each adjustment database in the order of the keys returned for psi.Name,
        /// appending one temp path per key after the project backup; the database backed up is the
        /// one named by obtenerNombreObraEscalatoria for that key and its id.
        /// </summary>
        private void CompletarConObrasDeAjuste(ProjectSessionInfo psi, List<string> respaldos)
        {
            OBSERVACION obs = new OBSERVACION();
            string version = obs.GetVersion();
            if (string.IsNullOrEmpty(version)) System.Windows.Forms.MessageBox.Show("No se encontro version del sistema");

            string prefijoAjuste = serverManager.ClientType == TipoCliente.Connect ? "EXP" : "PRO";
            var nombreBaseDeDatosAjuste = prefijoAjuste + " OBRAS DE AJUSTE - " + version;
            var connectionStringAjustes = ConfigurationManager.ConnectionStrings[Settings.Default.DbFactory + "." + nombreBaseDeDatosAjuste].ConnectionString;
            var obrasAjuste = serverManager.ObtenerObrasAjustePertenecientes(psi.Name, connectionStringAjustes);
            foreach (var database in obrasAjuste.Keys)
            {
                string resp2Temp = Path.GetTempFileName();
                respaldos.Add(resp2Temp);
                File.Delete(resp2Temp);
                serverManager.BackupDatabase(this.obtenerNombreObraEscalatoria(database, obrasAjuste[database]), resp2Temp);
            }
        }

        /// <summary>
        /// Loads the Obralicitacionbase whose id is oidEscalatoria through a context for database
        /// name, and returns the Nombre of its first obra whose type name starts with
        /// "Escalatoria", or null when none does; Convert.ToInt32 throws FormatException for
        /// non-numeric text.
        /// </summary>
        private string obtenerNombreObraEscalatoria(string name, string oidEscalatoria)
        {
            var dataBaseBackupServiceManager = Program.Container.Resolve<DataBaseBackupServicesManager>();
            var contextFactory = dataBaseBackupServiceManager.GetSarOpContextFactory(name);

            var ctx = contextFactory.CreateContext(); 
            var oblid = Convert.ToInt32(oidEscalatoria);
            return ctx.Load<Obralicitacionbase>(oblid)
                .Obras.Where(obrainversionbase => obrainversionbase.Obratipoobra.Nombre.StartsWith("Escalatoria"))
                .Select(o => o.Nombre)
                .FirstOrDefault();
                
        }
    }
    /// <summary>
    /// Message is fixed text; no argument detail is kept.
    /// </summary>
    public class ExistingDataBaseBackup : Exception
    {
        public override string Message { get { return "El respaldo no puede crearse debido a que ya existe uno para los mismos argumentos"; } }
    }

    public class IncompatibleWithServerDataBaseBackupException : Exception
    {
        private string versionBd;
        private string versionServer;

        public IncompatibleWithServerDataBaseBackupException(string versionBd, string versionServer)
        {
            this.versionBd = versionBd;
            this.versionServer = versionServer;
        }

        public override string Message
        {
            get
            {
                // The system version is shown before the backup version, the reverse of the
                // constructor's argument order.
                return String.Format("La base de datos a restaurar no es compatible con los programas instalados.\nSistema: {0}\nBackup: {1}", versionServer, versionBd);
            }
        }
    }

    public class ZipCompressor
    {
        /// <summary>
        /// The custom info is serialized as a flat JSON object into the zip comment, and each file
        /// is stored under its own folder path plus the given name; ExtractWithoutPath's flattening
        /// later keeps only the given name.
        /// </summary>
        public void Pack(string zipFileTargetLocation, Dictionary<string, string> filesToCompress, Dictionary<string, string> customInfo)
        {
            using (ZipFile zip = new ZipFile())
            {
                if (customInfo != null)
                {
                    var serializer = new DataContractJsonSerializer(typeof(Dictionary<string, string>),
                        new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true });
                    using (var stream = new MemoryStream())
                    {
                        serializer.WriteObject(stream, customInfo);
                        zip.Comment = Encoding.UTF8.GetString(stream.ToArray());
                    }
                }
                foreach (var origenNombre in filesToCompress)
                {
                    zip.AddFile(origenNombre.Key).FileName = Path.GetDirectoryName(origenNombre.Key) + "/" + origenNombre.Value;
                    zip.Save(zipFileTargetLocation);
                }
            }
        }

        public Dictionary<string, string> GetCustomInfo(string zipFileTargetLocation)
        {
            // Reverses the JSON encoding that Pack wrote into the zip comment.
            using (ZipFile zip = ZipFile.Read(zipFileTargetLocation))
            {
                var serializer = new DataContractJsonSerializer(typeof(Dictionary<string, string>),
                    new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true });
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(zip.Comment)))
                {
                    return serializer.ReadObject(stream) as Dictionary<string, string>;
                }

            }

        }

        public void Extract(string zipFilePath, string targetExtractPath)
        {
            using (ZipFile zip = ZipFile.Read(zipFilePath))
            {
                // Any existing target folder is deleted first, so the extraction starts empty and
                // the Throw setting fires only on entries that collide within the zip.
                ExtractExistingFileAction overWriteFlag = ExtractExistingFileAction.Throw;

                if (Directory.Exists(targetExtractPath))
                {
                    Directory.Delete(targetExtractPath, true);
                }

                Directory.CreateDirectory(targetExtractPath);

                zip.ExtractAll(targetExtractPath, overWriteFlag);
            }

        }

        public void ExtractWithoutPath(string zipFilePath, string targetExtractPath, bool sobreescribe)
        {
            using (ZipFile zip = ZipFile.Read(zipFilePath))
            {
                ExtractExistingFileAction overWriteFlag = sobreescribe ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.Throw;
                // Flattening drops every folder part, so entries written by Pack land directly in
                // the target under the names kept in ObrasNombresBD.
                zip.FlattenFoldersOnExtract = true;

                // An exception from any entry ends the loop without reaching the caller, leaving
                // the remaining entries unextracted.
                try
                {
                    foreach (ZipEntry e in zip)
                    {
                        // Entries with any "." or ".." path segment are never extracted.
                        if (e.FileName.Split(new char[] { '/', '\\' }).Any(f => f == "." || f == "..")) continue;
                        e.Extract(targetExtractPath, overWriteFlag);
                    }
                }
                catch (Exception ex)
                {
                    //do not complain.
                }
            }
        }

        public void ExtractFilesWithoutPath(string zipFilePath, string targetExtractPath, List<string> files, bool sobreescribe)
        {

            using (ZipFile zip = ZipFile.Read(zipFilePath))
            {

                // Folders are not flattened here, so a listed entry keeps its folder path under
                // the target; names are matched exactly, case included.
                ExtractExistingFileAction overWriteFlag = sobreescribe ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.Throw;

                try
                {
                    foreach (ZipEntry e in zip)
                    {
                        if (e.FileName.Split(new char[] { '/', '\\' }).Any(f => f == "." || f == "..")) continue;
                        // Only entries whose names are listed in files are extracted.
                        if (!files.Contains(e.FileName)) continue;
                        e.Extract(targetExtractPath, overWriteFlag);
                    }
                }
                catch (Exception ex)
                {
                    //do not complain.
                }
            }
        }

        public string GetBackupFileName(string filePathPaquete)
        {

            using (ZipFile zip = ZipFile.Read(filePathPaquete))
            {
                foreach (ZipEntry e in zip)
                {
                    // The match is on the full entry name including its folder part; in archives
                    // written by Pack only the adjustment entries carry this suffix.
                    if (e.FileName.Contains(".sqlbackup")) return e.FileName;
                }

            }
            return null;

        }

        /// <summary>
        /// Maps each entry name to true when it lacks ".sqlbackup" and to false when it has it; a
        /// repeated name makes Add throw ArgumentException.
        /// </summary>
        public Dictionary<string, bool> GetBackupFileNames(string zipFilePath)
        {

            using (ZipFile zip = ZipFile.Read(zipFilePath))
            {
                var result = new Dictionary<string, bool>();
                foreach (ZipEntry e in zip)
                {
                    if (e.FileName.Split(new char[] { '/', '\\' }).Any(f => f == "." || f == "..")) continue;
                    if (e.FileName.Contains(".sqlbackup"))
                    {
                        result.Add(e.FileName, false);
                    }
                    else
                    {
                        result.Add(e.FileName, true);
                    }
                }
                return result;
            }

        }
    }
}
