// Stand-in for DevExpress DevExpress.XtraGrid.Views.Layout.ViewInfo (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public class LayoutViewInfo { }
}
