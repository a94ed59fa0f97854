// Stand-in for DevExpress XtraEditors: SplitContainerControl, two panels with a splitter, over SplitContainer.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitContainerControl : SplitContainer
    {
    }
}
