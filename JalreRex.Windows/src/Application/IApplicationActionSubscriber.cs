namespace JalreRex.Windows.Application
{
    using JalreRex.Windows.Actions;

    /// <summary>
    /// Define el contrato de los suscriptores a las acciones de la aplicación.
    /// </summary>
    public interface IApplicationActionSubscriber
    {
        /// <summary>
        /// Maneja la acción ejecutada sobre el elemento especificado.
        /// </summary>
        /// <param name="element">Elemento sobre el que se ejecutó la acción.</param>
        /// <param name="action">Acción ejecutada.</param>
        void HandleAction(IActionableElement element, IAction action);
    }
}
