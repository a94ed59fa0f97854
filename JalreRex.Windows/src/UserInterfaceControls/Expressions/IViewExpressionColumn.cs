namespace JalreRex.Windows.UserInterfaceControls.Expressions
{
    using JalreRex.Commons.Data;

    /// <summary>
    /// Define el contrato de la vista que carga las columnas disponibles para las expresiones.
    /// </summary>
    internal interface IViewExpressionColumn
    {
        /// <summary>
        /// Columns offered when building an expression.
        /// </summary>
        void LoadColumns(CustomPropertyInfo[] columns);
    }
}
