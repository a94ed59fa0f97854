// Stand-in for DevExpress Utils.Drawing (needed by the grid and tree stand-ins): ObjectInfoArgs
// and the header and indicator element data that the painters draw from.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.Utils.Drawing
{
    public class ObjectInfoArgs
    {
        public ObjectInfoArgs()
        {
        }

        public ObjectInfoArgs(GraphicsCache cache)
        {
            Cache = cache;
        }

        public GraphicsCache Cache { get; set; }

        public Graphics Graphics { get { return Cache?.Graphics; } }

        public Rectangle Bounds { get; set; }
    }

    public class HeaderObjectInfoArgs : ObjectInfoArgs
    {
        public string Caption { get; set; }

        public Rectangle CaptionRect { get; set; }

        public AppearanceObject Appearance { get; private set; } = new AppearanceObject();

        public DrawElementInfoCollection InnerElements { get; } = new DrawElementInfoCollection();

        public void SetAppearance(AppearanceObject appearance)
        {
            Appearance = appearance;
        }
    }

    public class IndicatorObjectInfoArgs : ObjectInfoArgs
    {
        /// <summary>The text drawn in the indicator cell, instead of its glyph.</summary>
        public string DisplayText { get; set; }

        public bool IsRowIndicator { get; set; }

        /// <summary>The glyph drawn: 0 the focused-row arrow, -1 none.</summary>
        public int ImageIndex { get; set; } = -1;
    }

    public class GlyphElementInfoArgs : ObjectInfoArgs
    {
        public GlyphElementInfoArgs(object imageList, int imageIndex, Image image)
        {
            ImageList = imageList;
            ImageIndex = imageIndex;
            Image = image;
        }

        public object ImageList { get; }

        public int ImageIndex { get; }

        public Image Image { get; }

        /// <summary>The size of the glyph drawn: the image's, or the image list's, or none.</summary>
        internal Size GlyphSize
        {
            get
            {
                if (Image != null)
                {
                    return Image.Size;
                }
                System.Windows.Forms.ImageList images = ImageList as System.Windows.Forms.ImageList;
                return images != null && ImageIndex >= 0 && ImageIndex < images.Images.Count ? images.ImageSize : Size.Empty;
            }
        }
    }
}
