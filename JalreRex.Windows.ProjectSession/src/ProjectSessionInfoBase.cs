namespace Jalrerex.Windows.ProjectSession
{
    /// <summary>
    /// A project database found on a server, before it becomes a saved session.
    /// </summary>
    public class ProjectSessionInfoBase
    {
        public string DataBaseName { get; set; }

        public string DatabaseVersion { get; set; }

        public string Modulo { get; set; }
    }
}
