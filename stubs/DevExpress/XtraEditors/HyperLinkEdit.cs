// Stand-in for DevExpress XtraEditors: HyperLinkEdit, a text editor shown as a link (blue, underlined, hand cursor).
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class HyperLinkEdit : TextEdit
    {
        public HyperLinkEdit()
        {
            ForeColor = Color.Blue;
            Font = new Font(Font, FontStyle.Underline);
            Cursor = Cursors.Hand;
        }
    }
}
