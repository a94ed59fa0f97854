namespace JalreRex.Windows.Views
{
    using System;

    /// <summary>
    /// Datos de la validación de un renglón o nodo de una vista: quien atiende el evento decide si es
    /// válido y con qué mensaje.
    /// </summary>
    public class ValidateItemEventArgs : EventArgs
    {
        public ValidateItemEventArgs(bool isValid, object item, string errorText)
        {
            IsValid = isValid;
            Item = item;
            ErrorText = errorText;
        }

        public bool IsValid { get; set; }

        /// <summary>
        /// El renglón o el nodo que se valida.
        /// </summary>
        public object Item { get; }

        public string ErrorText { get; set; }
    }
}
