// Stand-in for DevExpress XtraEditors.Controls: ImageComboBoxItem, a value shown by a description and an image.
namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
