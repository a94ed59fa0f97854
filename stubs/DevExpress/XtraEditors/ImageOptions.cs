// Stand-in for DevExpress XtraEditors: ImageOptions, the image a control or item shows.
using System.Drawing;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors
{
    public class ImageOptions
    {
        public Image Image { get; set; }

        public SvgImage SvgImage { get; set; }

        public Size SvgImageSize { get; set; }
    }
}
