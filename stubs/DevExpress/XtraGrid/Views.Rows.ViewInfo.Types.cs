// Stand-in for DevExpress DevExpress.XtraGrid.Views.Rows.ViewInfo (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Rows.ViewInfo
{
    public class RowsViewInfo { }
}
