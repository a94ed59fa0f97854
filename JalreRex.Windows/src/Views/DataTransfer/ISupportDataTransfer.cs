namespace JalreRex.Windows.Views.DataTransfer
{
    /// <summary>
    /// Define el contrato que deben satisfacer las clases adaptadoras que sirven
    /// de puente entre la vista (fuente de la información) y el formateador de 
    /// datos semánticos.
    /// </summary>
    public interface ISupportDataTransfer
    {
        /// <summary>
        /// Realiza el proceso de copiado de los datos provistos por la vista.
        /// </summary>
        void Copy();

        /// <summary>
        /// Realiza el proceso de recorte de los datos provistos por la vista.
        /// </summary>
        void Cut();

        /// <summary>
        /// Realiza el proceso de inserción de un dato semántico a la vista.
        /// </summary>
        void Paste();

        /// <summary>
        /// Selecciona todos los datos provistos por la vista, para que puedan
        /// ser copiados o eliminados.
        /// </summary>
        void SelectAll();

        /// <summary>
        /// Obtiene un valor que indica si la operación de copiado puede activarse.
        /// </summary>
        /// <returns>true, si la operación de copiado puede llevarse a cabo.</returns>
        bool CanCopy();

        /// <summary>
        /// Obtiene un valor que indica si la operación de recorte puede activarse.
        /// </summary>
        /// <returns>true, si la operación de recorte puede llevarse a cabo.</returns>
        bool CanCut();

        /// <summary>
        /// Obtiene un valor que indica si la operación de pegado puede activarse.
        /// </summary>
        /// <returns>true, si la operación de pegado puede llevarse a cabo.</returns>
        bool CanPaste();

        /// <summary>
        /// Obtiene un valor que indica si la operación de selección puede activarse.
        /// </summary>
        /// <returns>true, si la operación de selección puede llevarse a cabo.</returns>
        bool CanSelect();

        /// <summary>
        /// Obtiene las opciones de reemplazo que debe manejar la vista.
        /// </summary>
        DataTransferOptions GetReplaceOptions();

        /// <summary>
        /// Establece las opciones de reemplazo que debe manejar la vista.
        /// </summary>
        void SetReplaceOptions(DataTransferOptions options);
    }
}
