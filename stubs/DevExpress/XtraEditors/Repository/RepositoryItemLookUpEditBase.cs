// Stand-in for DevExpress XtraEditors: RepositoryItemLookUpEditBase, the settings of an editor that picks from a data source.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        private object dataSource;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnChanged(); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? string.Empty; OnChanged(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? string.Empty; OnChanged(); }
        }

        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
    }
}
