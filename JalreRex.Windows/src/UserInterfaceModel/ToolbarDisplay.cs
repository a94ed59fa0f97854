namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Especifica los modos en los que la barra de herramientas y su elementos
    /// se pueden mostrar.
    /// </summary>
    public enum ToolbarDisplay
    {
        /// <summary>
        /// La barra de herramientas muestra solo el texto.
        /// </summary>
        TextOnly,

        /// <summary>
        /// La barra de herramientas muestra solo imágenes.
        /// </summary>
        ImageOnly,

        /// <summary>
        /// La barra de herramientas muestra texto debajo de la imagen.
        /// </summary>
        ImageBeforeText,

        /// <summary>
        /// La barra de herramientas muestra texto antes de la imagen.
        /// </summary>
        ImageAfterText
    }
}
