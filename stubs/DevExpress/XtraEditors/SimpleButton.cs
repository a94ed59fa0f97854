// Stand-in for DevExpress XtraEditors: SimpleButton, a skinned push button over Button.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public new AppearanceObject Appearance { get; }
    }
}
