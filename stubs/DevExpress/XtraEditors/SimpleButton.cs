// Stand-in for DevExpress XtraEditors: SimpleButton, a skinned push button over Button.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        private ImageLocation imageLocation;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public new AppearanceObject Appearance { get; }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public object StyleController { get; set; }

        public BorderStyles ButtonStyle { get; set; }

        public RenderMode RenderMode { get; set; }

        public string ToolTip { get; set; }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                // Locations other than these two all fall to middle-left here, unlike DevExpress.
                ImageAlign = value == ImageLocation.TopLeft ? ContentAlignment.TopLeft
                    : value == ImageLocation.MiddleCenter ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            }
        }
    }
}
