namespace JalreRex.Windows.Actions
{
    /// <summary>
    /// Define el contrato de los elementos sobre los que se pueden ejecutar acciones.
    /// </summary>
    public interface IActionableElement
    {
        /// <summary>
        /// Ejecuta la acción especificada.
        /// </summary>
        /// <param name="action">Acción a ejecutar.</param>
        void PerformAction(IAction action);
    }
}
