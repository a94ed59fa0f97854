namespace JalreRex.Windows.ProjectSession
{
    /// <summary>
    /// Where a project's database lives and how to log on to it.
    /// </summary>
    public interface IDataRepositoryInfo
    {
        string Path { get; set; }

        string DataBaseName { get; set; }

        string UserId { get; set; }

        string Password { get; set; }

        bool IntegratedSecurity { get; set; }

        string Ubicacion { get; }
    }
}
