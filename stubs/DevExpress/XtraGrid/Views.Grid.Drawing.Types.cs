// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.Drawing (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class GridViewDrawArgs { }
    public class GridPainter { }
}
