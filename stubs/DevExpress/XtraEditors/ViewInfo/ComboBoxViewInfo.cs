// Stand-in for DevExpress XtraEditors.ViewInfo: ComboBoxViewInfo, the drawing state of a drop-down list editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class ComboBoxViewInfo : BaseEditViewInfo
    {
        public ComboBoxViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }
}
