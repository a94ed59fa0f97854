// Stand-in for DevExpress XtraGrid: the registrators a GridControl makes its views from, by name:
// each makes a view, its view info and its painter.
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }

        public abstract BaseView CreateView(GridControl grid);

        public abstract BaseViewInfo CreateViewInfo(BaseView view);

        public abstract BaseViewPainter CreatePainter(BaseView view);
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "GridView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            return new GridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new GridViewInfo((GridView)view);
        }

        public override BaseViewPainter CreatePainter(BaseView view)
        {
            return new GridPainter((GridView)view);
        }
    }

    public class InfoCollection : Collection<BaseInfoRegistrator>
    {
        public BaseInfoRegistrator this[string viewName]
        {
            get
            {
                foreach (BaseInfoRegistrator registrator in this)
                {
                    if (registrator.ViewName == viewName)
                    {
                        return registrator;
                    }
                }
                return null;
            }
        }
    }
}
