// Stand-in for DevExpress XtraEditors: RepositoryItemCheckEdit, the settings of a check box editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public override ViewInfo.BaseEditViewInfo CreateViewInfo()
        {
            return new ViewInfo.CheckEditViewInfo(this);
        }

        private string caption;

        public string Caption
        {
            get { return caption; }
            set { caption = value; OnChanged(); }
        }

        public override string DisplayText(object value)
        {
            return value is bool && (bool)value ? "✓" : string.Empty;
        }
    }
}
