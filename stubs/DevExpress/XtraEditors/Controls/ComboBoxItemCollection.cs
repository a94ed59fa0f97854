// Stand-in for DevExpress XtraEditors.Controls: ComboBoxItemCollection, the items of a drop-down list.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ComboBoxItemCollection : ObservableCollection<object>
    {
        public void AddRange(IEnumerable<object> items)
        {
            foreach (object item in items)
            {
                Add(item);
            }
        }
    }
}
