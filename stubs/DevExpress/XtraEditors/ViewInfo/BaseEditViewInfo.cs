// Stand-in for DevExpress XtraEditors.ViewInfo: BaseEditViewInfo, the drawing state of an editor.
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; }

        protected virtual ObjectState CalcObjectState()
        {
            return Item.ReadOnly ? ObjectState.Disabled : ObjectState.Normal;
        }
    }
}
