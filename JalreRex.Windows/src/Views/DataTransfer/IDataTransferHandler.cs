namespace JalreRex.Windows.Views.DataTransfer
{
    using JalreRex.Gui.DataTransfer;

    /// <summary>
    /// Obtiene o establece el objeto que abstrae el acceso a la información del editor
    /// activo sobre la vista.
    /// </summary>
    public interface IDataTransferHandler
    {
        /// <summary>
        /// Propiedad que expone un objeto donde se puede consutar el estado de un editor 
        /// activo sobre la vista y ejecutar operaciones con el editor.
        /// </summary>
        IActiveTextEditorInfo ActiveEditorInfo
        {
            // Checked before any transfer so that editing inside a cell is handled by the editor.
            get;
        }

        /// <summary>
        /// Obtiene un objeto de transferencia de datos, según la operación especificada.
        /// </summary>
        /// <param name="operation">Operación que se piensa efectuar cuyos datos serán provistos por el objeto de transferencia.</param>
        /// <returns>Objeto de transferencia de datos.</returns>
        ViewDataDTO GetDataTransferObject(DataTransferOperation operation);

        /// <summary>
        /// Obtiene una hilera de datos que representa los resultados de una operación.
        /// </summary>
        /// <param name="operation">Operación que se piensa efectuar cuyos datos serán provistos por el objeto de transferencia.</param>
        /// <returns>Hilera que contiene los datos que han sido copiados o cortados.</returns>
        string GetDataTransferObjectAsString(DataTransferOperation operation);

        /// <summary>
        /// Determina si el objeto de transferencia puede ser aceptado.
        /// </summary>
        /// <param name="dataObject">Objeto de transferencia de datos. Puede ser un XML o una instancia de <see cref="ViewDataDTO"/>.</param>
        /// <returns>true, si puede ser soportado el objeto de transferencia, false en caso contrario.</returns>
        bool AllowDataTransferObject(object dataObject);

        /// <summary>
        /// Procesa el objeto de transferencia correspondiente a la actual fila en edición.
        /// </summary>
        /// <param name="dataObject">Objeto de transferencia de datos. Puede ser un XML o una instancia de <see cref="ViewDataDTO"/>.</param>
        void ProcessDataTransferObject(object dataObject);

        /// <summary>
        /// Procesa el objeto de transferencia especificado sobre la fila que está en edición o
        /// si se especifica un objeto destino sobre el mismo.
        /// </summary>
        /// <param name="dataObject">Objeto de transferencia de datos que se procesará a la vista.</param>
        /// <param name="targetItem">Objeto destino para la operación.</param>
        void ProcessDataTransferObject(ViewDataDTO dataObject, object targetItem);

        /// <summary>
        /// Determina si un string que viene de Microsoft Excel es posible de procesar.
        /// </summary>
        /// <param name="datosExcel">Información que se copiará a la colección.</param>
        /// <returns>true, si el objeto puede soportar la actualización por medio de los datos de Microsoft Excel, false en caso contrario.</returns>
        bool AllowCopyFromExcel(string datosExcel);
    }
}
