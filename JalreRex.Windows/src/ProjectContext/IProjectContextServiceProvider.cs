namespace JalreRex.Windows.ProjectContext
{
    /// <summary>
    /// Define el contrato del proveedor de servicios del contexto de un proyecto.
    /// </summary>
    public interface IProjectContextServiceProvider
    {
        /// <summary>
        /// Services are keyed by type, so at most one service of each type is expected per context.
        /// </summary>
        void Add<T>(T service) where T : IProjectContextService;

        void Remove<T>() where T : IProjectContextService;

        /// <summary>
        /// Reload of T asks only the registered service of that type to reread its data.
        /// </summary>
        T Find<T>() where T : IProjectContextService;

        void Reload<T>() where T : IProjectContextService;
    }
}
