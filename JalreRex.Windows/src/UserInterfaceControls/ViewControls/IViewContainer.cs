namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using JalreRex.Windows.UserInterfaceModel;

    /// <summary>
    /// Define el contrato para los elementos que favorecen la titulación dinámica
    /// de los controles de vistas.
    /// </summary>
    public interface IViewContainer
    {
        /// <summary>
        /// Agrega una vista al contenedor y muestra su título.
        /// </summary>
        /// <param name="view"> Vista contenida en una ventana.</param>
        void AddView(ViewWindow view);

        /// <summary>
        /// Remueve una vista del contenedor y se actualiza el título.
        /// </summary>
        /// <param name="view"> Vista contenida en una ventana.</param>
        void RemoveView(ViewWindow view);

        /// <summary>
        /// Obtiene el id de la ventana que contiene la vista actualmente visible.
        /// </summary>
        /// <returns>Id de la ventana que contiene la vista visible.</returns>
        string GetCurrentViewId();
    }
}
