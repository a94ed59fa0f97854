// Stand-in for DevExpress Data.Browsing: DataContextBase, what reads the fields of a data source
// and its members by their dotted data member paths.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Data.Browsing
{
    public class DataContextBase
    {
        /// <summary>The fields of the items of the list the data member names in the data source.</summary>
        public virtual PropertyDescriptorCollection GetItemProperties(object dataSource, string dataMember)
        {
            return ListBindingHelper.GetListItemProperties(dataSource, dataMember ?? string.Empty, null);
        }
    }
}
