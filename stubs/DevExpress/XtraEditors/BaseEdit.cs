// Stand-in for DevExpress XtraEditors: BaseEdit, what every editor shares. Each editor here derives
// from its nearest Windows Forms control, so BaseEdit is the contract they all implement.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public interface BaseEdit
    {
        object EditValue { get; set; }

        event EventHandler EditValueChanged;

        ControlBindingsCollection DataBindings { get; }
    }
}
