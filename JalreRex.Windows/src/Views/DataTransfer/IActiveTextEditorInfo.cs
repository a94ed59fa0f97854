namespace JalreRex.Windows.Views.DataTransfer
{
    /// <summary>
    /// Define el contrato que debe exhibir la información de editado activo de texto.
    /// </summary>
    public interface IActiveTextEditorInfo
    {
        /// <summary>
        /// Obtiene un valor que indica si existe un editor dentro de la celda que
        /// está siendo editada.
        /// </summary>
        bool IsEditorActive
        {
            // While a cell editor is open, copy and paste work on the editor's text instead of on
            // whole rows.
            get;
        }

        /// <summary>
        /// Obtiene el texto seleccionado del editor activo.
        /// </summary>
        string SelectedText
        {
            // Selected text of the open editor; it is only meaningful while IsEditorActive is
            // true.
            get;
        }

        /// <summary>
        /// Ejecuta la operación especificada con el editor activo.
        /// </summary>
        /// <param name="operation">Operación a ejecutar con el editor activo.</param>
        void ExecuteActiveEditorOperation(DataTransferOperation operation);
    }
}
