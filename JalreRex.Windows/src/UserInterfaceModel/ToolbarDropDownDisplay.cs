namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Especifica los modos en los que se pueden mostrar elementos 
    /// desplegables de la barra de herramientas.
    /// </summary>
    public enum ToolbarDropDownDisplay
    {
        /// <summary>
        /// Muestra elementos desplegables completos.
        /// </summary>
        DropDown,

        /// <summary>
        /// Muestra una sola parte del elemento desplegable.
        /// </summary>
        SplitButton
    }
}
