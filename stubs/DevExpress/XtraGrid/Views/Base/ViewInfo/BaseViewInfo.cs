// Stand-in for DevExpress XtraGrid: BaseViewInfo, where the parts of a view lie.
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public abstract class BaseViewInfo
    {
        protected BaseViewInfo(BaseView view)
        {
            BaseView = view;
        }

        internal BaseView BaseView { get; }

        public GraphicsInfo GInfo { get; } = new GraphicsInfo();
    }
}
