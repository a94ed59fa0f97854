using System;
using System.Runtime.Serialization;

namespace JalreRex.Windows.ProjectSession
{
    /// <summary>
    /// A saved project session: the project's database, how to reach it, and what the project is.
    /// Two sessions are equal when they point at the same database on the same server.
    /// </summary>
    [DataContract]
    public class ProjectSessionInfo : IDataRepositoryInfo
    {
        public ProjectSessionInfo()
        {
            ProjectSessionId = Guid.NewGuid().ToString();
        }

        [DataMember]
        public string ProjectSessionId { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public string DataBaseName { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public bool IntegratedSecurity { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string ProjectTypeId { get; set; }

        [DataMember]
        public int ProjectRootId { get; set; }

        [DataMember]
        public bool IsTemplate { get; set; }

        [DataMember]
        public string ProtectionString { get; set; }

        [DataMember]
        public DataRepositoryModule Modulo { get; set; }

        [DataMember]
        public string DatabaseVersion { get; set; }

        [DataMember]
        public DateTime LastAccessDate { get; set; }

        /// <summary>
        /// The database's name on its server.
        /// </summary>
        public string Name => DataBaseName;

        /// <summary>
        /// The database name without folder or extension: "Obra1" for "Obra1" or for "C:\Datos\Obra1.mdf".
        /// </summary>
        public string ShortName => System.IO.Path.GetFileNameWithoutExtension(DataBaseName?.Replace('\\', '/'));

        /// <summary>
        /// The folder of the database file for a LocalDB server, otherwise the server.
        /// </summary>
        public string Ubicacion => Path != null && Path.StartsWith("(LocalDB)", StringComparison.OrdinalIgnoreCase)
            ? System.IO.Path.GetDirectoryName(DataBaseName)
            : Path;

        public override bool Equals(object obj)
        {
            return obj is ProjectSessionInfo other
                && string.Equals(Path, other.Path, StringComparison.OrdinalIgnoreCase)
                && string.Equals(DataBaseName, other.DataBaseName, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Path ?? string.Empty) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(DataBaseName ?? string.Empty);
        }
    }
}
