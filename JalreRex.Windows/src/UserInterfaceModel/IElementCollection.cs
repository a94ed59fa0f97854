namespace JalreRex.Windows.UserInterfaceModel
{
    using JalreRex.Windows.UserInterfaceModel;

    /// <summary>
    /// Define el contrato que debe implementar un objeto que representa una colección de 
    /// <see cref="UIElement"/> que participa en la construcción de la interfaz de usuario.
    /// </summary>
    public interface IElementCollection
    {
        /// <summary>
        /// Obtiene el número de elementos que componen la colección.
        /// </summary>
        int Count
        {
            // Elements can be looked up by position, by name or by path, and Remove reports
            // whether anything was found.
            get;
        }

        /// <summary>
        /// Obtiene el elemento que existe en la posición i de la colección.
        /// </summary>
        UIElement this[int i]
        {
            // Index runs from 0 to Count - 1.
            get;
        }

        /// <summary>
        /// Obtiene el elemento cuyo nombre se ha especificado.
        /// </summary>
        UIElement this[string name]
        {
            get;
        }

        /// <summary>
        /// Agrega el elemento especificado a la colección.
        /// </summary>
        /// <param name="element"> Elemento a insertar.</param>
        void Add(UIElement element);

        /// <summary>
        /// Determina si el elemento especificado está o no en la colección.
        /// </summary>
        /// <param name="element"> Elemento que se va a verificar </param>
        /// <returns> true, si el elemnto está contenido en la colección, si no, false.</returns>
        bool Contains(UIElement element);

        /// <summary>
        /// Determina si existe un elemento en la colección que tenga la ruta especificada.
        /// </summary>
        /// <param name="path">Ruta del elemento.</param>
        /// <returns> true, si un elemento de la colección tiene la ruta especificada, de lo contrario false.</returns>
        bool Contains(ValuePath path);

        /// <summary>
        /// Inserta un elemento a la colección en la posición especificada.
        /// </summary>
        /// <param name="index">Posición donde se debe insertar el elemento.</param>
        /// <param name="element">Elemento a insertar.</param>
        void Insert(int index, UIElement element);

        /// <summary>
        /// Remueve de la colección el elemento especificado.
        /// </summary>
        /// <param name="element">Elemento a remover.</param>
        /// <returns>true, si el elemento fue removido exitosamente, si no, false.</returns>
        bool Remove(UIElement element);

        /// <summary>
        /// Remueve de la colección el elemento cuya ruta ha sido especificada.
        /// </summary>
        /// <param name="path">Ruta del elemento a remover.</param>
        /// <returns>true, si el elemento ha sido removido exitosamente, de lo contrario false.</returns>
        bool Remove(ValuePath path);
    }
}
