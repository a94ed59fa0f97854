// Stand-in for DevExpress XtraEditors: RepositoryItemCheckedComboBoxEdit, the settings of a drop-down of check boxes.
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }

        public DefaultBoolean AllowNullInput { get; set; }
    }
}
