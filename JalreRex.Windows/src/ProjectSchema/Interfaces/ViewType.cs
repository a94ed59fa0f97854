namespace JalreRex.Windows.ProjectSchema.Interfaces
{
    /// <summary>
    /// Especifica el tipo de una vista.
    /// </summary>
    public enum ViewType
    {
        /// <summary>
        /// Vista de cuadrícula.
        /// </summary>
        Grid,

        /// <summary>
        /// Vista de árbol.
        /// </summary>
        Tree
    }
}
