// Stand-in for DevExpress DevExpress.XtraGrid.Views.Layout (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutView { }
}
