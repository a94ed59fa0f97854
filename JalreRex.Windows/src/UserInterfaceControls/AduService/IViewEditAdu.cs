namespace JalreRex.Windows.UserInterfaceControls.AduService
{
    /// <summary>
    /// Define el contrato de la vista de edición.
    /// </summary>
    public interface IViewEditAdu
    {
        /// <summary>
        /// Prepares the edit part before it is shown.
        /// </summary>
        void InitializeEditSmartPart();
    }
}
