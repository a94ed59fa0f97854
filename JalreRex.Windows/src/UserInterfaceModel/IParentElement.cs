namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Define el contrato que debe cumplir un elemento que va a contener una colección
    /// de elementos de interfaz de usuario.
    /// </summary>
    public interface IParentElement
    {
        /// <summary>
        /// Obtiene la colección de elementos que participan en la construcción de la
        /// interfaz de usuario
        /// </summary>
        IElementCollection Items
        {
            // Child elements, held in the order of insertion unless Insert places them elsewhere.
            get;
        }
    }
}
