// Stand-in for DevExpress XtraGrid: the event data and handlers of the GridView events the
// program handles.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class PopupMenuShowingEventArgs : System.EventArgs
    {
        public PopupMenuShowingEventArgs(GridViewMenu menu, GridHitInfo hitInfo, Point point)
        {
            Menu = menu;
            HitInfo = hitInfo;
            Point = point;
        }

        public GridViewMenu Menu { get; set; }

        public GridHitInfo HitInfo { get; }

        public Point Point { get; }

        public GridMenuType MenuType { get { return Menu == null ? GridMenuType.User : Menu.MenuType; } }

        public bool Allow { get; set; } = true;
    }

    public class RowIndicatorCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, int rowHandle, IndicatorObjectInfoArgs info, ObjectPainter painter, AppearanceObject appearance)
            : base(cache, info.Bounds, appearance)
        {
            RowHandle = rowHandle;
            Info = info;
            Painter = painter;
        }

        public int RowHandle { get; }

        public IndicatorObjectInfoArgs Info { get; }

        public ObjectPainter Painter { get; }
    }

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, GridHitInfo hitInfo) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            HitInfo = hitInfo;
        }

        public GridHitInfo HitInfo { get; }

        public int RowHandle { get { return HitInfo.RowHandle; } }
    }
}
