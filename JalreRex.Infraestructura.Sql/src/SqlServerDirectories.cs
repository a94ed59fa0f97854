namespace JalreRex.Infraestructura.Sql
{
    /// <summary>
    /// Encapsula información sobre la ubicación de los directorios usados un SqlServer.
    /// </summary>
    public sealed class SqlServerDirectories
    {
        /// <summary>
        /// Created only inside this assembly; values may be empty strings when not found.
        /// </summary>
        internal SqlServerDirectories(string data, string log, string backup)
        {
            DataDirectory = data;
            LogDirectory = log;
            BackupDirectory = backup;
        }

        public string DataDirectory { get; }

        public string LogDirectory { get; }

        public string BackupDirectory { get; }

        /// <summary>
        /// A new instance on each access, with all three paths empty.
        /// </summary>
        internal static SqlServerDirectories Empty => new SqlServerDirectories(string.Empty, string.Empty, string.Empty);
    }

}
