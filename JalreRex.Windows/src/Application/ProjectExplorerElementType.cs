namespace JalreRex.Windows.Application
{
    /// <summary>
    /// Especifica los tipos de elementos del explorador de proyectos.
    /// </summary>
    public enum ProjectExplorerElementType
    {
        /// <summary>
        /// Ventana de proyecto.
        /// </summary>
        ProjectWindow,

        /// <summary>
        /// Ventana de vista.
        /// </summary>
        ViewWindow
    }
}
