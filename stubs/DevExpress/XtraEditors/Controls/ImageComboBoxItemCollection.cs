// Stand-in for DevExpress XtraEditors.Controls: ImageComboBoxItemCollection, the items of an image combo box.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItemCollection : ObservableCollection<ImageComboBoxItem>
    {
        public void AddRange(ImageComboBoxItem[] items)
        {
            foreach (ImageComboBoxItem item in items)
            {
                Add(item);
            }
        }
    }
}
