namespace JalreRex.Windows.UserInterfaceControls.Expressions
{
    /// <summary>
    /// Define el contrato de la vista de expresiones.
    /// </summary>
    internal interface IViewExpressions
    {
        /// <summary>
        /// Called once before the expressions view is shown.
        /// </summary>
        void Initialize();
    }
}
