namespace JalreRex.Windows.Views.DataTransfer
{
    /// <summary>
    /// Describe las operaciones soportadas por el sistema para la transferencia de la información.
    /// </summary>
    public enum DataTransferOperation
    {
        /// <summary>
        /// Operación de copiado de datos desde la fuente a un objeto de transferencia.
        /// </summary>
        Copy,

        /// <summary>
        /// Operación de cortado de datos desde la fuente a un objeto de transferencia.
        /// </summary>
        Cut,

        /// <summary>
        /// Operación de inserción de un registro desde un objeto de transferencia.
        /// </summary>
        Paste,

        /// <summary>
        /// Operación de selección de todos los datos que exhibe la vista-
        /// </summary>
        SelectAll,

        /// <summary>
        /// Operación de copiado externo, hacia un programa como Excell de una fila determinada.
        /// </summary>
        ExternalCopyRow,

        /// <summary>
        /// Operación de copiado externo, hacia un programa como Excell de una columna determinada.
        /// </summary>
        ExternalCopyColumn,

        /// <summary>
        /// Operación de copiado externo, hacia un programa como Excell de una celda determinada.
        /// </summary>
        ExternalCopyCell
    }
}
