// Stand-in for DevExpress XtraEditors.Controls: InvalidValueExceptionEventArgs and its handler, for a value an editor refuses.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value)
        {
            ErrorText = errorText;
            Value = value;
        }

        public string ErrorText { get; set; }

        public object Value { get; }

        public ExceptionMode ExceptionMode { get; set; }
    }
}
