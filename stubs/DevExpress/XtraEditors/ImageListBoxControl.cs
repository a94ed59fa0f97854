// Stand-in for DevExpress XtraEditors: ImageListBoxControl, a list whose items show an image of ImageList beside their text.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ImageListBoxControl : ListBoxControl
    {
        public ImageListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            Items = new ImageListBoxItemCollection(base.Items);
        }

        public new ImageListBoxItemCollection Items { get; }

        public ImageList ImageList { get; set; }

        protected override int TextIndent => ImageList == null ? 0 : ImageList.ImageSize.Width + 4;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index >= 0 && ImageList != null)
            {
                int imageIndex = Items.ImageIndexes[e.Index];
                if (imageIndex >= 0 && imageIndex < ImageList.Images.Count)
                {
                    e.Graphics.DrawImage(ImageList.Images[imageIndex], e.Bounds.X + 1, e.Bounds.Y + (e.Bounds.Height - ImageList.ImageSize.Height) / 2);
                }
            }
        }
    }

}
