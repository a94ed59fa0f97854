// Stand-in for DevExpress XtraEditors.Controls (needed by the tree stand-in): the data of
// ValidatingEditor, raised before an in-place editor's value is written into its cell.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class BaseContainerValidateEditorEventArgs : CancelEventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public bool Valid
        {
            get { return !Cancel; }
            set { Cancel = !value; }
        }

        public string ErrorText { get; set; }
    }
}
