// Stand-in for DevExpress XtraEditors: ImageListBoxItemCollection, the items of an ImageListBoxControl.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>The items of an ImageListBoxControl, each with the index of its image.</summary>
    public class ImageListBoxItemCollection
    {
        private readonly ListBox.ObjectCollection items;

        internal ImageListBoxItemCollection(ListBox.ObjectCollection items)
        {
            this.items = items;
        }

        internal Collection<int> ImageIndexes { get; } = new Collection<int>();

        public int Count => items.Count;

        public ImageListBoxItem this[int index] => new ImageListBoxItem(items[index], ImageIndexes[index]);

        public void Add(object value)
        {
            Add(value, -1);
        }

        public void Add(object value, int imageIndex)
        {
            items.Add(value);
            ImageIndexes.Add(imageIndex);
        }

        public void Clear()
        {
            items.Clear();
            ImageIndexes.Clear();
        }
    }
}
