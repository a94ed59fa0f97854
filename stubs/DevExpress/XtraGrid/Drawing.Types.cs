// Stand-in for DevExpress DevExpress.XtraGrid.Drawing (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Drawing
{
    public class GridColumnInfoArgs { }
}
