// Stand-in for DevExpress XtraEditors: ImageListBoxItem, one item of an ImageListBoxControl.
namespace DevExpress.XtraEditors
{
    /// <summary>An item's value and the index of its image.</summary>
    public class ImageListBoxItem
    {
        public ImageListBoxItem(object value, int imageIndex)
        {
            Value = value;
            ImageIndex = imageIndex;
        }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }
}
