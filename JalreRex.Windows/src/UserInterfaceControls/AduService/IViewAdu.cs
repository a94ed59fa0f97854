namespace JalreRex.Windows.UserInterfaceControls.AduService
{
    using System.Windows.Forms;

    /// <summary>
    /// Define el contrato de las vistas que validan sus datos.
    /// </summary>
    public interface IViewAdu
    {
        /// <summary>
        /// Marks the given control as invalid, using message as the text shown to the user.
        /// </summary>
        void ValidateData(Control control, string message);

        void ValidateAllData();
    }
}
