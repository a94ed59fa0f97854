// Stand-in for DevExpress XtraEditors: RepositoryItemLookUpEdit, a lookup editor's settings with its list columns.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        /// <summary>Makes one column for each property of the data source's items.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            if (DataSource == null)
            {
                return;
            }
            foreach (PropertyDescriptor property in new BindingSource(DataSource, null).GetItemProperties(null))
            {
                Columns.Add(new LookUpColumnInfo(property.Name, property.DisplayName));
            }
            OnChanged();
        }
    }
}
