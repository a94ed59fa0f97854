namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Define el contrato que debe respetar todo elemento quets estado hijo de
    /// otro elemento.
    /// </summary>
    public interface IChildElement
    {
        /// <summary>
        /// Obtiene la instancia del elemento padre.
        /// </summary>
        UIElement Parent
        {
            // Element that holds this one in its Items collection.
            get;
        }
    }
}
