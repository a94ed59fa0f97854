// Stand-in for DevExpress XtraEditors: CheckButton, a push button that stays down, over a button-styled CheckBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckButton : CheckBox
    {
        public CheckButton()
        {
            Appearance = Appearance.Button;
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }
    }
}
