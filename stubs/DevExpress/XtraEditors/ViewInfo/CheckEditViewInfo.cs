// Stand-in for DevExpress XtraEditors.ViewInfo: CheckEditViewInfo, the drawing state of a check box editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem item) : base(item)
        {
        }
    }
}
