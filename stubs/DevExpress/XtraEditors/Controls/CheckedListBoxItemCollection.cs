// Stand-in for DevExpress XtraEditors.Controls: CheckedListBoxItemCollection, the items of a checked list.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        public void AddRange(object[] values)
        {
            foreach (object value in values)
            {
                Add(new CheckedListBoxItem(value));
            }
        }
    }
}
