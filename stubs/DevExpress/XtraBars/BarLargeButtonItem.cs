// Stand-in for DevExpress XtraBars: BarLargeButtonItem, a bar button with a large image.
using System.Drawing;

namespace DevExpress.XtraBars
{
    public class BarLargeButtonItem : BarBaseButtonItem
    {
        private bool showCaptionOnBar = true;

        public bool ShowCaptionOnBar
        {
            get { return showCaptionOnBar; }
            set { showCaptionOnBar = value; UpdateShown(); }
        }

        protected override Image ShownGlyph => LargeGlyph ?? Glyph;

        protected override bool ShowCaption => showCaptionOnBar;
    }
}
