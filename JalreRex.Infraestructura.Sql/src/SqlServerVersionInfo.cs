namespace JalreRex.Infraestructura.Sql
{
    /// <summary>
    /// Encapsula información sobre la versión de un SqlServer.
    /// </summary>
    public class SqlServerVersionInfo
    {
        /// <summary>
        /// Any of the three values may be null when the server returned none.
        /// </summary>
        internal SqlServerVersionInfo(string version, string level, string edition)
        {
            Version = version;
            Level = level;
            Edition = edition;
        }

        public string Version { get; }

        public string Level { get; }

        public string Edition { get; }
    }

}
