// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView { }
    public class PopupMenuShowingEventArgs { }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class RowIndicatorCustomDrawEventArgs { }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
    public enum NewItemRowPosition { }
    public enum GroupDrawMode { }
    public enum GridMultiSelectMode { }
    public enum DrawFocusRectStyle { }
    public class RowClickEventArgs { }
}
