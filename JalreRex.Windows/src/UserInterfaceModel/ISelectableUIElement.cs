namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Define el contrato de aquellos elementos de la interfaz de usuario que pueden ser
    /// seleccionados.
    /// </summary>
    public interface ISelectableUIElement
    {
        /// <summary>
        /// Selecciona o dá foco de entrada al elemento de la interfaz de usuario.
        /// </summary>
        void Select();
    }
}
