// Stand-in for DevExpress XtraEditors.Controls: CheckedListBoxItem, a value with a check state.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public CheckState CheckState { get; set; }

        public override string ToString()
        {
            return Value?.ToString() ?? string.Empty;
        }
    }
}
