// Stand-in for DevExpress DevExpress.XtraGrid.Grid.ViewInfo (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Grid.ViewInfo
{
    public class GridViewInfoX { }
}
