namespace JalreRex.Windows.Actions
{
    /// <summary>
    /// Define el contrato de una acción que puede ejecutarse sobre un elemento.
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// Obtiene el nombre de la acción.
        /// </summary>
        string ActionName
        {
            // Subscribers tell actions apart by this name, so it must be unique among the actions
            // an element accepts.
            get;
        }
    }
}
