// Stand-in for DevExpress DevExpress.XtraGrid.Rows.ViewInfo (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Rows.ViewInfo
{
    public class GridRowViewInfo { }
}
