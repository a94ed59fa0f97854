namespace JalreRex.Windows.ProjectSchema.Interfaces
{
    /// <summary>
    /// Define el contrato del servicio que provee el esquema de los tipos de proyecto.
    /// </summary>
    public interface IProjectSchemaService
    {
        /// <summary>
        /// Schema file that the project types are read from.
        /// </summary>
        string FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Looked up by the same string that IProjectContext.ProjectTypeId returns.
        /// </summary>
        IProjectType GetProjectType(string projectType);
    }
}
