namespace JalreRex.Commons
{
    /// <summary>
    /// The plain error dialog that ExceptionBaseMessageDialog.Mostrar shows: the base dialog with its texts.
    /// </summary>
    public class ExceptionMessageDialog : ExceptionBaseMessageDialog
    {
        public ExceptionMessageDialog()
        {
        }

        public ExceptionMessageDialog(string msgError, string logError)
            : base(msgError, logError)
        {
        }

        public ExceptionMessageDialog(string msgOperacion, string msgError, string logError)
            : base(msgOperacion, msgError, logError)
        {
        }
    }
}
