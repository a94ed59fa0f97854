namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Especifica la ubicación de una barra de herramientas.
    /// </summary>
    public enum ToolbarLocation
    {
        /// <summary>
        /// La barra de herramientas se anidará en la parte superior de la 
        /// ventana principal.
        /// </summary>
        Top,

        /// <summary>
        /// La barra de herramientas se anidará en la parte inferior de la
        /// ventana principal.
        /// </summary>
        Bottom
    }
}
