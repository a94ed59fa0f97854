namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Especifica la ubicación de las ventanas de la aplicación.
    /// </summary>
    public enum ToolWindowLocation
    {
        /// <summary>
        /// La ventana se anidará en el lado izquierdo de la ventana principal.
        /// </summary>
        Left,

        /// <summary>
        /// La ventana se anidará en el lado derecho de la ventana principal.
        /// </summary>
        Right,

        /// <summary>
        /// La ventana se anidará en el lado inferior de la ventana principal.
        /// </summary>
        Bottom
    }
}
