// Stand-in for DevExpress XtraGrid: BaseViewPainter, draws a view.
namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseViewPainter
    {
        protected BaseViewPainter(BaseView view)
        {
            BaseView = view;
        }

        internal BaseView BaseView { get; }
    }
}
