// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.ViewInfo (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewInfo { }
    public class GridHitInfo { }
    public class GridRowInfo { }
    public enum GridHitTest { }
}
