// Stand-in for DevExpress DevExpress.XtraGrid.Views.Layout.Drawing (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Layout.Drawing
{
    public class LayoutViewPainter { }
}
