namespace JalreRex.Windows.Views
{
    using System;

    /// <summary>
    /// Datos del evento de cambio del texto de estado de una vista.
    /// </summary>
    public class ViewStatusTextChangedArgs : EventArgs
    {
        public ViewStatusTextChangedArgs(string stautsText)
        {
            StautsText = stautsText;
        }

        public string StautsText { get; }
    }
}
