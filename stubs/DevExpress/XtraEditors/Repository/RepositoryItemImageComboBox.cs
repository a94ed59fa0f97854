// Stand-in for DevExpress XtraEditors: RepositoryItemImageComboBox, the settings of a combo box of described values with images.
using System.Linq;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemImageComboBox()
        {
            Items.CollectionChanged += delegate { OnChanged(); };
        }

        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();

        public object SmallImages { get; set; }

        public object LargeImages { get; set; }

        /// <summary>The description of the item holding a value.</summary>
        public override string DisplayText(object value)
        {
            ImageComboBoxItem item = Items.FirstOrDefault(i => Equals(i.Value, value));
            return item != null ? item.Description : base.DisplayText(value);
        }
    }
}
